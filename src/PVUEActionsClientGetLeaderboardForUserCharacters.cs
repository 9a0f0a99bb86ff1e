/*
 * Requests the leaderboard rows for the user's characters on one statistic and stores them as
 * CharacterLeaderboardEntry wrappers in an array variable. The request is asynchronous. Success
 * fills the array and finishes the action, and failure records the error text and sends
 * errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves a list of all of the user's characters for the given statistic.")]
	public class PVUEActionsClientGetLeaderboardForUserCharacters : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique identifier for the title-specific statistic for the leaderboard.")]
		public FsmString statisticName;

		[RequiredField]
		[Tooltip("Maximum number of entries to retrieve.")]
		public FsmInt maxResultsCount;

		[ActionSection("Response Properties")]

		[Tooltip("Ordered list of leaderboard entries. (Read Only)")]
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

		public override void OnEnter()
		{
			// Unlike the two other leaderboard actions, this one sets no Reset default, so
			// maxResultsCount goes out exactly as configured.
			GetLeaderboardForUsersCharactersRequest request = new GetLeaderboardForUsersCharactersRequest
			{
				StatisticName = statisticName.Value,
				MaxResultsCount = maxResultsCount.Value,
			};

			PlayFab.PlayFabClientAPI.GetLeaderboardForUserCharacters (request, result => {
				// Each entry is wrapped in a freshly created ScriptableObject so the array
				// variable can hold it as an object type.
				var userdata = new WeltaLin.ClientModels.CharacterLeaderboardEntry[result.Leaderboard.Count];

				for (int i = 0; i < result.Leaderboard.Count; i++) {
					userdata [i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.CharacterLeaderboardEntry>();

					userdata [i].characterLeaderboardEntry = result.Leaderboard [i];
				}

				leaderBoard.Values = userdata;

				if (log) {
					Debug.Log ("PVUELog - Getting Leader For User Characters was successful (Client)!");
				}

				// Finish is reached only from the success callback.
				Finish ();
			}, errorCall => {
				Debug.Log ("PVUELog - There was an error Getting Leader For User Characters (Client)! The error is: '" + errorCall.Error + "'!");

				error.Value = errorCall.Error.ToString();

				Fsm.Event (errorEvent);
			}, null, null);
		}
	}
}
