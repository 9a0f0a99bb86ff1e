/*
 * Asks PlayFab for the leaderboard of one statistic centred on a given character, optionally
 * filtered by character type, and stores the entries as new CharacterLeaderboardEntry wrappers in
 * an array variable. Only OnEnter does work: it sends the request and returns. The action stays
 * active until PlayFab invokes one of the two callbacks.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves a list of ranked characters for the given statistic, centered on the requested Character ID.")]
	public class PVUEActionsClientGetLeaderboardAroundCharacter : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique identifier for the title-specific statistic for the leaderboard.")]
		public FsmString statisticName;

		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID for a specific character on which to center the leaderboard.")]
		public FsmString characterID;

		[Tooltip("Optional character type on which to filter the leaderboard entries.")]
		public FsmString characterType;

		[Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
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

		public override void Reset ()
		{
			// Default of 10; the other inputs keep whatever the editor holds.
			maxResultsCount = 10;
		}

		public override void OnEnter()
		{
			GetLeaderboardAroundCharacterRequest request = new GetLeaderboardAroundCharacterRequest
			{
				StatisticName = statisticName.Value,
				CharacterId = characterID.Value,
				CharacterType = characterType.Value,
				MaxResultsCount = maxResultsCount.Value
			};

			PlayFab.PlayFabClientAPI.GetLeaderboardAroundCharacter (request, result => {
				// One wrapper ScriptableObject per returned entry, in the order PlayFab returned
				// them; a zero-length leaderboard gives a zero-length array.
				var userdata = new WeltaLin.ClientModels.CharacterLeaderboardEntry[result.Leaderboard.Count];

				for (int i = 0; i < result.Leaderboard.Count; i++) {
					userdata [i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.CharacterLeaderboardEntry>();

					userdata [i].characterLeaderboardEntry = result.Leaderboard [i];
				}

				// The whole array is replaced, so entries from a previous run are dropped from the
				// variable.
				leaderBoard.Values = userdata;

				if (log) {
					Debug.Log ("PVUELog - Getting Leader Around Character was successful (Client)!");
				}

				Finish ();
			}, errorCall => {
				Debug.Log ("PVUELog - There was an error Getting Leader Around Character (Client)! The error is: '" + errorCall.Error + "'!");

				// The error text goes into error before errorEvent fires; the error is logged
				// regardless of log.
				error.Value = errorCall.Error.ToString();

				Fsm.Event (errorEvent);
			}, null, null);
		}
	}
}
