/*
 * Asks the game-backend matchmaker to start a new hosted game server from an uploaded build, and
 * hands its lobby ID, host name and port back to PlayMaker variables. OnEnter turns the inspector
 * enum into the SDK's Region type, packs it with the build, game mode and the two optional strings
 * into one request, and sends it. The three response fields are written only in the success
 * callback, before Finish, so they hold fresh values only after the action completes. On failure
 * they keep their earlier values and errorEvent fires.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.MatchmakerModels;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Matchmaker")]
    [Tooltip("Instructs the PlayFab game server hosting service to instantiate a new Game Server Instance.")]
    public class PVUEActionsMatchmakerStartGame : FsmStateAction
    {
        #region Declarations
        //Request Properties
        [ActionSection("Request Properties")]

        //*String - Unique identifier of the previously uploaded build executable which is to be started
        [RequiredField]
        [Tooltip("Unique identifier of the previously uploaded build executable which is to be started.")]
        public FsmString build;

        //*FsmEnum - Region with which to associate the server, for filtering.
        [RequiredField]
        [Tooltip("Region with which to associate the server, for filtering.")]
        [ObjectType(typeof(Region))]
        public FsmEnum region;

        //*String - Game mode for this Game Server Instance
        [RequiredField]
        [Tooltip("Game mode for this Game Server Instance.")]
        public FsmString gameMode;

        //Optional.
        //*String - Custom command line argument when starting game server process.
        [Tooltip("Custom command line argument when starting game server process.")]
        public FsmString customCommandLineData;

        //Optional.
        //*String - HTTP endpoint URL for receiving game status events, if using an external matchmaker. When the game ends, PlayFab will make a POST request to this URL with the X-SecretKey header set to the value of the game's secret and an application/json body of { "EventName": "game_ended", "GameID": "" }.
        [Tooltip("HTTP endpoint URL for receiving game status events, if using an external matchmaker. When the game ends, PlayFab will make a POST request to this URL with the X-SecretKey header set to the value of the game's secret and an application/json body of { 'EventName': 'game_ended', 'GameID': '' }.")]
        public FsmString externalMatchmakerEventEndpoint;

        //Response Properties
        [ActionSection("Response Properties")]

        //*FsmString - Get the Unique identifier for the lobby in the new Game Server Instance. (Read Only)
        [Tooltip("Unique identifier for the lobby in the new Game Server Instance. (Read Only)")]
        public FsmString gameID;

        //*FsmString - Get the IP address of the new Game Server Instance. (Read Only)
        [Tooltip("IP address of the new Game Server Instance. (Read Only)")]
        public FsmString serverHostName;

        //*FsmInt - Get the Port number for communication with the Game Server Instance. (Read Only)
        [Tooltip("Port number for communication with the Game Server Instance. (Read Only)")]
        public FsmInt serverPort;

        //Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]

        //*FsmString - Error log
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        //*Bool - Turn Logging on and off
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        //*Event - Fire an event when there is an error
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        /// <summary>
        /// Sends the request when the state is entered. The call is asynchronous, and the action
        /// stays active until one of the callbacks runs.
        /// </summary>
        public override void OnEnter()
        {
            // The FsmEnum holds a boxed Enum, so its name is parsed back against the value's own
            // runtime type and then cast. This yields a Region only when the variable's enum type
            // is Region, as the ObjectType attribute sets up; a value of any other enum type makes
            // the cast throw before the request is built.
            Region regionEnum = (Region)Enum.Parse(region.Value.GetType(), region.Value.ToString());
            StartGameRequest startGame = new StartGameRequest()
            {
                Region = regionEnum,
                Build = build.Value,
                GameMode = gameMode.Value,
                CustomCommandLineData = customCommandLineData.Value,
                ExternalMatchmakerEventEndpoint = externalMatchmakerEventEndpoint.Value
            };

            PlayFabMatchmakerAPI.StartGame(startGame, result =>
            {
                // Success writes the outputs first and only then calls Finish, so the states that
                // follow see the new values.
                gameID.Value = result.GameID;
                serverHostName.Value = result.ServerHostname;
                // The port is cast to int so it fits the FsmInt variable.
                serverPort.Value = (int)result.ServerPort;
                if (log)
                    Debug.Log("PVUELog - Starting Game was successful (Matchmaker)!");
                Finish();
            }, (errorCall) =>
            {
                // Logged even when log is off. The action is not finished on error, so leaving the
                // state depends on errorEvent.
                Debug.Log("PVUELog - There was an error Starting Game (Matchmaker)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
