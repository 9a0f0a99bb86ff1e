/*
 * Reads one page of a character leaderboard for a statistic through the server API and stores it
 * in a PlayMaker array. Reset seeds maxResultsCount with 10, and OnEnter forwards all five request
 * fields. The success callback wraps each entry in a ScriptableObject, assigns the array in server
 * order and finishes. On failure the error text goes to error, errorEvent fires and Finish is not
 * called, so the FSM must leave the state through that event.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves a list of ranked characters for the given statistic, starting from the indicated point in the leaderboard.")]
	public class PVUEActionsServerGetCharacterLeaderboard : FsmStateAction {
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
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
		[UIHint(UIHint.Variable)]
		[Tooltip("PlayFab unique identifier of the user for this leaderboard entry. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.CharacterLeaderboardEntry), "", 0, 0, 65536)]
		public FsmArray leaderBoard;
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		/// <summary>
		/// Reset runs when the action is reset in the editor, not on entry, so a value later
		/// changed in the inspector or bound to a variable is kept. The int 10 converts implicitly
		/// to a constant FsmInt.
		/// </summary>
		public override void Reset()
		{
			maxResultsCount = 10;
		}
		
		public PVUEActionsServerGetCharacterLeaderboard () {
		}
		
		public override void OnEnter()
		{
			// Every value is sent as set; Reset gives maxResultsCount the default of 10.
			var request = new GetCharacterLeaderboardRequest{
				CharacterId = characterID.Value,
				StatisticName = statisticName.Value,
				StartPosition = startPosition.Value,
				MaxResultsCount = maxResultsCount.Value,
				CharacterType = characterType.Value
			};
			PlayFabServerAPI.GetCharacterLeaderboard(request,
			result => {
				// The array is sized from the server list, so zero entries give an empty array.
				// Every slot is filled by the loop before the array is assigned.
				WeltaLin.ServerModels.CharacterLeaderboardEntry[] cLeaderBoardEntries = new WeltaLin.ServerModels.CharacterLeaderboardEntry[result.Leaderboard.Count];
				
				for (int i = 0; i < result.Leaderboard.Count; i++) {
					cLeaderBoardEntries[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.CharacterLeaderboardEntry>();
					cLeaderBoardEntries[i].characterLeaderboardEntry = result.Leaderboard[i];
				}
				
				leaderBoard.Values = cLeaderBoardEntries;

				if (log) {
					UnityEngine.Debug.Log ("PVUELog - Getting Character Leaderboard was successful (Server)!");
				}
				
				Finish ();
			},
			errorCall => {
				UnityEngine.Debug.Log ("PVUELog - There was an error Getting Character Leaderboard (Server)! The error is: '" + errorCall.Error + "'!");
				
				error.Value = errorCall.Error.ToString ();
				
				Fsm.Event (errorEvent);
				
			});
		}
	}
}
