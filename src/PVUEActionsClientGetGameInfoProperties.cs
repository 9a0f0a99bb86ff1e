/*
 * Unwraps the GameInfo held in game and copies its fields into the output variables. The region
 * goes through an enum parse, player limit and runtime are narrowed to int, the server state
 * becomes a string, and the player id list becomes a string array. All copying happens inside
 * OnEnter, followed by Finish.
 */
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;
using System;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Retrieves the Game Info for games being played.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Game Info for games being played.")]
    public class PVUEActionsClientGetGameInfoProperties : FsmStateAction
    {
        // Add Action Properties
        [ActionSection("Request Properties")]

        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("Game being played.")]
        [ObjectType(typeof(GameInfo))]
        public FsmObject game;

        [Tooltip("The index of the item requested from the Cart Items.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("Region to check for game instances. (Read Only)")]
        [ObjectType(typeof(PlayFab.ClientModels.Region))]
        public FsmEnum region;

        [Tooltip("Unique lobby identifier for this game server. (Read Only)")]
        public FsmString lobbyID;

        [Tooltip("Version of build to match against.")]
        public FsmString buildVersion;

        [Tooltip("Game mode to look for (optional).")]
        public FsmString gameMode;

        [Tooltip("Statistic name to find statistic-based matches (optional).")]
        public FsmString statisticName;

        [Tooltip("Maximum players this server can support. (Read Only)")]
        public FsmInt maxPlayers;


        [Tooltip("Array of strings of current player names on this server (note that these are PlayFab usernames, as opposed to title display names). (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray playerUserIDs;


        [Tooltip("Duration in seconds this server has been running. (Read Only)")]
        public FsmInt runtime;

        [Tooltip("Game specific string denoting server configuration. (Read Only)")]
        public FsmString gameServerState;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            // game must hold a GameInfo. Any other object becomes null through the as cast, and
            // the next line throws.
            var data = game.Value as GameInfo;
            var props = data.gameInfo;

            // The region is parsed back from its own name using its own runtime type, then cast to
            // the Region enum. props.Region must be non-null here, or GetType throws.
            var regionValue = (PlayFab.ClientModels.Region) Enum.Parse(props.Region.GetType(), props.Region.ToString());

            region.Value = regionValue;
            lobbyID.Value = props.LobbyID;
            buildVersion.Value = props.BuildVersion;
            gameMode.Value = props.GameMode;
            statisticName.Value = props.StatisticName;
            // Convert.ToInt32 narrows these values to the Int outputs. A value outside the int
            // range throws OverflowException.
            maxPlayers.Value = Convert.ToInt32(props.MaxPlayers);
            runtime.Value = Convert.ToInt32(props.RunTime);
            // GameServerState is turned into text with ToString, so it must be non-null.
            gameServerState.Value = props.GameServerState.ToString();

            // PlayerUserIds is copied into a new array and must be present; a null list throws
            // here.
            playerUserIDs.Values = props.PlayerUserIds.ToArray();


            // Finish runs once all outputs are set, so the action never spans more than one frame.
            Finish();
        }
    }
}
