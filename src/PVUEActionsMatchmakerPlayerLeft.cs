/*
 * Tells the game-backend matchmaker that one player has left a given game server lobby, as a
 * single PlayMaker action. OnEnter builds the request from the two string inputs and sends it. The
 * reply comes back through one of two callbacks. The action finishes only on success; a failure
 * stores the error text and fires errorEvent instead.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.MatchmakerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Matchmaker")]
    [Tooltip("Informs the PlayFab game server hosting service that the indicated user has left the Game Server Instance specified.")]
    public class PVUEActionsMatchmakerPlayerLeft : FsmStateAction
    {
        #region Declarations
        //Request Properties
        [ActionSection("Request Properties")]

        //*FsmString - Unique identifier of the Game Server Instance the user is leaving
        [RequiredField]
        [Tooltip("Unique identifier of the Game Server Instance the user is leaving.")]
        public FsmString lobbyID;

        //*FsmString - PlayFab unique identifier for the user leaving
        [RequiredField]
        [Tooltip("PlayFab unique identifier for the user leaving.")]
        public FsmString playfabID;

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
        /// Runs when the state is entered. The call is asynchronous, so OnEnter returns at once and
        /// the state stays in this action until a callback runs.
        /// </summary>
        public override void OnEnter()
        {
            PlayerLeftRequest playerLeftRequest = new PlayerLeftRequest()
            {
                LobbyId = lobbyID.Value,
                PlayFabId = playfabID.Value,
            };

            PlayFabMatchmakerAPI.PlayerLeft(playerLeftRequest, result =>
            {
                if (log)
                    Debug.Log("PVUELog - Player Leaving was successful (Matchmaker)!");
                Finish();
            }, (errorCall) =>
            {
                // Errors are logged whether or not log is set. Finish is not called here, so
                // leaving the state depends on errorEvent having a transition.
                Debug.Log("PVUELog - There was an error Player Leaving (Matchmaker)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
