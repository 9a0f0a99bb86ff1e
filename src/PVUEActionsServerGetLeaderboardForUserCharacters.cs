/*
 * Reads leaderboard entries for all characters of one user on a statistic through the server API
 * and stores them in a PlayMaker array. OnEnter sends the statistic, user ID and limit. The
 * success callback wraps each returned entry in a ScriptableObject of the array's element type,
 * keeps server order, assigns the array and finishes. On failure it logs, copies the error code
 * text into error and fires errorEvent instead of finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves a list of all of the user's characters for the given statistic.")]
	public class PVUEActionsServerGetLeaderboardForUserCharacters : FsmStateAction {
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier for the title-specific statistic for the leaderboard.")]
		public FsmString statisticName;
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		/// <summary>
		/// This field is required and has no Reset default, so whatever the variable holds,
		/// including 0, goes straight into the request.
		/// </summary>
		[RequiredField]
		[Tooltip("Maximum number of entries to retrieve.")]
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
		
		public PVUEActionsServerGetLeaderboardForUserCharacters () {
		}
		
		public override void OnEnter()
		{
			var request = new GetLeaderboardForUsersCharactersRequest{
				StatisticName = statisticName.Value,
				PlayFabId = playfabID.Value,
				MaxResultsCount = maxResultsCount.Value
			};
			PlayFabServerAPI.GetLeaderboardForUserCharacters(request,
			result => {
				// There is one wrapper per entry: a result with three entries yields a
				// three-element array whose slot i wraps Leaderboard[i].
				WeltaLin.ServerModels.CharacterLeaderboardEntry[] cLeaderBoardEntries = new WeltaLin.ServerModels.CharacterLeaderboardEntry[result.Leaderboard.Count];
				
				for (int i = 0; i < result.Leaderboard.Count; i++) {
					cLeaderBoardEntries[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.CharacterLeaderboardEntry>();
					cLeaderBoardEntries[i].characterLeaderboardEntry = result.Leaderboard[i];
				}
				
				leaderBoard.Values = cLeaderBoardEntries;

				if (log) {
					UnityEngine.Debug.Log ("PVUELog - Getting Leader For User Characters was successful (Server)!");
				}
				
				Finish ();
			},
			errorCall => {
				UnityEngine.Debug.Log ("PVUELog - There was an error Getting Leader For User Characters (Server)! The error is: '" + errorCall.Error + "'!");
				
				error.Value = errorCall.Error.ToString ();
				
				Fsm.Event (errorEvent);
				
			});
		}
	}
}
