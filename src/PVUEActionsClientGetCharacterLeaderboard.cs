/*
 * Requests a page of the character leaderboard for one statistic from PlayFab and stores the
 * entries in an array variable, each wrapped in a new CharacterLeaderboardEntry ScriptableObject.
 * OnEnter only sends the request, and the action stays active until a callback runs. On success
 * the array is filled and Finish is called; on failure the error text is written and errorEvent is
 * sent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves a list of ranked characters for the given statistic, starting from the indicated point in the leaderboard.")]
	public class PVUEActionsClientGetCharacterLeaderboard : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique identifier for the title-specific statistic for the leaderboard.")]
		public FsmString statisticName;

		[RequiredField]
		[Tooltip("First entry in the leaderboard to be retrieved.")]
		public FsmInt startPosition;

		[Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
		public FsmInt maxResultsCount;

		[Tooltip("Optional character type on which to filter the leaderboard entries.")]
		public FsmString characterType;

		[ActionSection("Response Properties")]

		[Tooltip("PlayFab unique identifier of the user for this leaderboard entry. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.CharacterLeaderboardEntry))]
		[UIHint (UIHint.Variable)]
		public FsmArray leaderBoard;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip ("Gets the error string fired.")]
		public FsmString error;

		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void Reset()
		{
			// Reset assigns only this default of 10; the other inputs keep whatever the editor
			// holds.
			maxResultsCount = 10;
		}

		public override void OnEnter()
		{
			GetCharacterLeaderboardRequest request = new GetCharacterLeaderboardRequest
			{
				StatisticName = statisticName.Value,
				StartPosition = startPosition.Value,
				MaxResultsCount = maxResultsCount.Value,
				CharacterType = characterType.Value
			};

			PlayFab.PlayFabClientAPI.GetCharacterLeaderboard (request, result => {
				// The array is sized from the response, so an empty leaderboard yields an empty
				// array rather than null. A new wrapper is created for every entry on every
				// success, and earlier instances are not reused here.
				var userdata = new WeltaLin.ClientModels.CharacterLeaderboardEntry[result.Leaderboard.Count];

				for (int i = 0; i < result.Leaderboard.Count; i++) {
					userdata [i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.CharacterLeaderboardEntry>();

					userdata [i].characterLeaderboardEntry = result.Leaderboard [i];
				}

				leaderBoard.Values = userdata;

				if (log) {
					Debug.Log ("PVUELog - Getting Character Leaderboard was successful (Client)!");
				}

				Finish ();
			}, errorCall => {
				// Logged whether or not log is set; errorEvent is sent without Finish, so leaving
				// the state is left to the FSM's transition for that event.
				Debug.Log ("PVUELog - There was an error Getting Character Leaderboard (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();

				Fsm.Event (errorEvent);
			}, null, null);
		}
	}
}
