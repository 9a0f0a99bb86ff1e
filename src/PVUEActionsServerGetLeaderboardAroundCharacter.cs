/*
 * Reads a character leaderboard for one statistic, centred on a given character, through the
 * server API and exposes the entries as a PlayMaker array. Reset defaults maxResultsCount to 10.
 * OnEnter sends the statistic, user ID, character ID, character type and limit, and the success
 * callback stores the wrapped entries and finishes. On failure the error callback logs, writes the
 * error code text to error and fires errorEvent, leaving the action unfinished so the FSM moves on
 * only through that event.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves a list of ranked characters for the given statistic, centered on the requested Character ID.")]
	public class PVUEActionsServerGetLeaderboardAroundCharacter : FsmStateAction {
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier for the title-specific statistic for the leaderboard.")]
		public FsmString statisticName;
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID for a specific character on which to center the leaderboard.")]
		public FsmString characterID;
		/// <summary>
		/// This field is not marked required, and its value is copied into the request whether or
		/// not it was set.
		/// </summary>
		[Tooltip("Optional character type on which to filter the leaderboard entries.")]
		public FsmString characterType;
		/// <summary>
		/// Unlike the other request fields, this one gets a default from Reset. It is sent
		/// unchanged, so a value above the limit in its tooltip is not clamped here.
		/// </summary>
		[Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
		public FsmInt maxResultsCount;
		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("Ordered list of leaderboard entries. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.CharacterLeaderboardEntry), "", 0, 0, 65536)]
		public FsmArray leaderBoard;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		public override void Reset()
		{
			maxResultsCount = 10;
		}
		
		public PVUEActionsServerGetLeaderboardAroundCharacter () {
		}
		
		public override void OnEnter()
		{
			var request = new GetLeaderboardAroundCharacterRequest{
				StatisticName = statisticName.Value,
				PlayFabId = playfabID.Value,
				CharacterId = characterID.Value,
				CharacterType = characterType.Value,
				MaxResultsCount = maxResultsCount.Value
			};
			PlayFabServerAPI.GetLeaderboardAroundCharacter(request,
			result => {
				// Each entry is wrapped in a new ScriptableObject since leaderBoard is typed to
				// WeltaLin.ServerModels.CharacterLeaderboardEntry. The array keeps the server's
				// order.
				WeltaLin.ServerModels.CharacterLeaderboardEntry[] cLeaderBoardEntries = new WeltaLin.ServerModels.CharacterLeaderboardEntry[result.Leaderboard.Count];
				
				for (int i = 0; i < result.Leaderboard.Count; i++) {
					cLeaderBoardEntries[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.CharacterLeaderboardEntry>();
					cLeaderBoardEntries[i].characterLeaderboardEntry = result.Leaderboard[i];
				}
				
				// This overwrites the array, so an empty result clears it.
				leaderBoard.Values = cLeaderBoardEntries;

				if (log) {
					UnityEngine.Debug.Log ("PVUELog - Getting Leader Around Character was successful (Server)!");
				}
				
				Finish ();
			},
			errorCall => {
				UnityEngine.Debug.Log ("PVUELog - There was an error Getting Leader Around Character (Server)! The error is: '" + errorCall.Error + "'!");
				
				error.Value = errorCall.Error.ToString ();
				
				Fsm.Event (errorEvent);
				
			});
		}
	}
}
