/*
 * Asks PlayFab's client API to start a new game server and returns how to connect to it, inside a
 * PlayMaker state. OnEnter converts the region FsmEnum into a Region value, builds a
 * StartGameRequest from it and the inspector strings, and sends it asynchronously. On success, the
 * lobby id, host, port, ticket, expiry and password are copied into the response variables and
 * Finish is called. On failure, the error text goes to error and errorEvent is sent without
 * finishing.
 */
using System;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Start a new game server with a given configuration, add the current player and return the connection information.")]
    public class PVUEActionsClientStartGame : FsmStateAction
    {
		//Request Properties.
		[ActionSection("Request Properties")]
		[RequiredField]
        [Tooltip("Version information for the build of the game server which is to be started.")]
        public FsmString buildVersion;

        /// <summary>
        /// FsmEnum limited to the Region type; OnEnter turns it back into a typed Region before
        /// building the request.
        /// </summary>
        [RequiredField]
        [Tooltip("The region to associate this server with for match filtering.")]
        [ObjectType(typeof(Region))]
        public FsmEnum region;

        /// <summary>
        /// Sent as text, so a numeric mode has to be entered as its digits.
        /// </summary>
        [RequiredField]
        [Tooltip("The title-defined game mode this server is to be running (defaults to 0 if there is only one mode).")]
        public FsmString gameMode;

        /// <summary>
        /// Passed through unchanged; an empty value is not replaced.
        /// </summary>
        [Tooltip("Player statistic for others to use in finding this game. May be null for no stat-based matching.")]
        public FsmString statisticName;

        [Tooltip("Character to use for stats based matching. Leave null to use account stats.")]
        public FsmString characterID;

        /// <summary>
        /// Forwarded as CustomCommandLineData with no quoting or processing.
        /// </summary>
        [Tooltip("Custom command line argument when starting game server process.")]
        public FsmString customCommandLine;

        //Response Properties.
        [ActionSection("Response Properties")]
        [Tooltip("Uunique identifier for the lobby of the server started. (Read Only)")]
        public FsmString lobbyID;

        [Tooltip("Server IP address. (Read Only)")]
        public FsmString serverHostName;

        /// <summary>
        /// Cast to int from the result, because FsmInt holds an int.
        /// </summary>
        [Tooltip("Port on the server to be used for communication. (Read Only)")]
        public FsmInt serverPort;

        [Tooltip("Unique identifier for the server. (Read Only)")]
        public FsmString ticket;

        /// <summary>
        /// Kept as the result supplies it, with no date parsing.
        /// </summary>
        [Tooltip("Timestamp for when the server should expire, if applicable. (Read Only)")]
        public FsmString expires;

        [Tooltip("Password required to log into the server. (Read Only)")]
        public FsmString password;

        //Miscellaneous Properties.
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent from the failure callback for any error from StartGame.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        /// <summary>
        /// Parses the enum's name back into its own runtime type, then casts it to Region. For
        /// example, a Region value named X comes out as Region.X, which is the typed value the
        /// request field needs.
        /// </summary>
        public override void OnEnter()
        {
            //Convert the Enum to an actual Enum, so that we can use it.
            Region regionValue = (Region)Enum.Parse(region.Value.GetType(), region.Value.ToString());

            //Create the Start Game Request Object.
            StartGameRequest request = new StartGameRequest
            {
                Region = regionValue,
                BuildVersion = buildVersion.Value,
                GameMode = gameMode.Value,
                StatisticName = statisticName.Value,
                CharacterId = characterID.Value,
                CustomCommandLineData = customCommandLine.Value
            };

            //Start Game.
            PlayFab.PlayFabClientAPI.StartGame(request, result =>
            {
                //Get the Info Back from the Start Game.
                lobbyID.Value = result.LobbyID;
                // Copied from the result in a fixed order; nothing here depends on the order.
                serverHostName.Value = result.ServerHostname;
                // Explicit int cast so the port fits the FsmInt.
                serverPort.Value = (int)result.ServerPort;
                ticket.Value = result.Ticket;
                expires.Value = result.Expires;
                // ToString turns the returned password into text for the FsmString output.
                password.Value = result.Password.ToString();
                
                if (log)
                {
                    Debug.Log("PVUELog - Starting Game was successful (Client)!");
                }

                // The only Finish call, so the state stays active until the server start succeeds.
                Finish();
            }, (errorCall) =>
            {
                // Logged whether or not log is on.
                Debug.Log("PVUELog - There was an error Starting Game (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // This path skips Finish; the state leaves only through whatever errorEvent
                // triggers.
                this.Fsm.Event(errorEvent);
            });
        }
    }
}
