/*
 * Copies the parts of one stored leaderboard entry into separate PlayMaker variables. OnEnter
 * casts the object variable to the WeltaLin wrapper and reads the entry inside it. It writes the
 * entry's PlayFab ID, display name, statistic value and position to the four output variables. It
 * then finishes in the same call, so no request is made and nothing waits.
 */
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the a character leaderboard entry.")]
    public class PVUEActionsClientGetPlayerLeaderboardEntryProperties : FsmStateAction
    {
        #region Request

        /// <summary>
        /// Holds the wrapper, not the bare PlayFab entry; OnEnter reaches the entry through the
        /// wrapper's playerLeaderboardEntry member.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("The leaderboard entry.")]
        [ObjectType(typeof(WeltaLin.ClientModels.PlayerLeaderboardEntry))]
        public FsmObject leaderboard;

        #endregion

        #region Results

        [ActionSection("Response Properties")]
        [Tooltip("PlayFab unique identifier of the user for this leaderboard entry. (Read Only)")]
        public FsmString playfabID;
        [Tooltip("Title-specific display name of the user for this leaderboard entry. (Read Only)")]
        public FsmString displayName;
        [Tooltip("Specific value of the user's statistic. (Read Only)")]
        public FsmInt statValue;
        [Tooltip("User's overall position in the leaderboard. (Read Only)")]
        public FsmInt position;

        #endregion

        #region Misc

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        public override void OnEnter()
        {
            // The variable must hold a WeltaLin PlayerLeaderboardEntry wrapper. Any other object
            // makes the cast null, and the next line then throws.
            var playerLeaderboard = leaderboard.Value as WeltaLin.ClientModels.PlayerLeaderboardEntry;
            // The wrapper must carry an inner entry, since its fields are read here with no null
            // check.
            var info = playerLeaderboard.playerLeaderboardEntry;

            playfabID.Value = info.PlayFabId;
            displayName.Value = info.DisplayName;
            statValue.Value = info.StatValue;
            position.Value = info.Position;

            // Ends the action right after the outputs are set, so the state can go on to its next
            // transition.
            Finish();
        }
    }
}
