/*
 * Asks PlayFab's client matchmaking for a game session and copies the connection details it
 * returns into PlayMaker variables. OnEnter converts the region FsmEnum into a Region value,
 * builds a MatchmakeRequest from it and the inspector strings, and sends the request without
 * waiting. The success callback fills the response fields, converting numbers and the status to
 * the types the FSM variables hold, and then calls Finish. The error callback stores the error
 * text and sends errorEvent, leaving the state unfinished.
 */
using WeltaLin.ClientModels;
using PlayFab.ClientModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Attempts to locate a game session matching the given parameters. If the goal is to match the player into a specific active session, only the LobbyId is required. Otherwise, the BuildVersion, GameMode, and Region are all required parameters. Note that parameters specified in the search are required (they are not weighting factors). If a slot is found in a server instance matching the parameters, the slot will be assigned to that player, removing it from the availabe set. In that case, the information on the game session will be returned, otherwise the Status returned will be GameNotFound. Note that EnableQueue is deprecated at this time.")]
    public class PVUEActionsClientMatchmake : FsmStateAction
    {
		//Request Properties.
		[ActionSection("Request Properties")]
        [Tooltip("Build version to match against [Note: Required if LobbyId is not specified].")]
        public FsmString buildVersion;

        /// <summary>
        /// Stored as a general FsmEnum restricted to the Region type; OnEnter turns it back into a
        /// Region before it can go in the request.
        /// </summary>
        [Tooltip("Region to match make against [Note: Required if LobbyId is not specified].")]
        [ObjectType(typeof(Region))]
        public FsmEnum region;

        [Tooltip("Game mode to match make against [Note: Required if LobbyId is not specified].")]
        public FsmString gameMode;

        /// <summary>
        /// Sent together with build version, game mode and region; this action does not choose
        /// between the two request forms the tooltip describes.
        /// </summary>
        [Tooltip("Lobby identifier to match make against (used to select a specific server).")]
        public FsmString lobbyID;

        /// <summary>
        /// Passed through as is; an empty value is not replaced.
        /// </summary>
        [Tooltip("Player statistic to use in finding a match. May be null for no stat-based matching.")]
        public FsmString statisticName;

        /// <summary>
        /// Sent as CharacterId unchanged, empty or not.
        /// </summary>
        [Tooltip("Character to use for stats based matching. Leave null to use account stats.")]
        public FsmString characterID;

		//Response Properties.
		[ActionSection("Response Properties")]
		[Tooltip("Unique lobby identifier of the server matched. (Read Only)")]
        public FsmString lobbyIDMatched;

		[Tooltip("IP address of the server. (Read Only)")]
		public FsmString serverHostName;

		/// <summary>
		/// Filled from the result and cast to int, because an FsmInt holds an int.
		/// </summary>
		[Tooltip("Port number to use for non-http communications with the server. (Read Only)")]
        public FsmInt serverPort;

		[Tooltip("Server authorization ticket (used by RedeemCoupon to validate user insertion into the game). (Read Only)")]
		public FsmString ticket;

		/// <summary>
		/// Held as a string, exactly as the result supplies it, with no date parsing.
		/// </summary>
		[Tooltip("Timestamp for when the server will expire, if applicable. (Read Only)")]
        public FsmString expires;

        /// <summary>
        /// The value stays in milliseconds, with no unit conversion.
        /// </summary>
        [Tooltip("Time in milliseconds the application is configured to wait on matchmaking results. (Read Only)")]
        public FsmInt pollWaitTime;

		/// <summary>
		/// Holds the result's status as text, not as an enum.
		/// </summary>
		[Tooltip("Result of match making process. (Read Only)")]
        public FsmString status;

        //Miscellaneous Properties.
		[ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent on any matchmaking failure.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        /// <summary>
        /// region.Value is an Enum object, so its name is parsed back into its own runtime type and
        /// then cast. For example, a value named X in the Region enum becomes Region.X. The request
        /// needs the typed Region value, not the boxed FsmEnum contents.
        /// </summary>
        public override void OnEnter()
        {
            //Convert the Enum to an actual Enum, so that we can use it.
            Region regionValue = (Region)System.Enum.Parse(region.Value.GetType(), region.Value.ToString());

            //Create the Matchmake Request Object.
            MatchmakeRequest request = new MatchmakeRequest
            {
                Region = regionValue,
                BuildVersion = buildVersion.Value,
                GameMode = gameMode.Value,
                StatisticName = statisticName.Value,
                LobbyId = lobbyID.Value,
                CharacterId = characterID.Value
            };

            //Matchmaking Request.
            PlayFab.PlayFabClientAPI.Matchmake(request, result =>
            {
                //Get the Info Back from the Matchmaking.
                lobbyIDMatched.Value = result.LobbyID;
                serverHostName.Value = result.ServerHostname;
                // Explicit cast so the value fits the FsmInt.
                serverPort.Value = (int)result.ServerPort;
                // Copied unchanged from the result into the FSM string.
                ticket.Value = result.Ticket;
                expires.Value = result.Expires;
                // Cast to int for FsmInt; the value is still in milliseconds.
                pollWaitTime.Value = (int)result.PollWaitTimeMS;
                // ToString stores the status by its enum member name.
                status.Value = result.Status.ToString();
                
                if (log)
                {
                    Debug.Log("PVUELog - Matchmaking was successful (Client)!");
                }

                // The only Finish call, so the state waits here until matchmaking succeeds.
                Finish();
            }, (errorCall) =>
            {
                // Logged regardless of the log flag.
                Debug.Log("PVUELog - There was an error Matchmaking (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // No Finish follows; the state moves on only through what errorEvent triggers.
                this.Fsm.Event(errorEvent);
            });
        }
    }
}
