/*
 * Logs a player into PlayFab with a Steam ticket from within a PlayMaker FSM. OnEnter sets the
 * global title ID, sends the login request and returns. The success callback copies the session
 * ticket, PlayFab ID, ad-tracking flag and last login time into FSM variables. It then sends
 * newAccount or existingAccount, depending on whether the account was just created, and finishes.
 * The error callback stores the error text and sends errorEvent.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
	///  This action is used to sign the user in using a Steam authentication ticket.
	/// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Signs the user in using a Steam authentication ticket.")]
    public class PVUEActionsClientLoginWithSteam : FsmStateAction
    {
        /// Request Properties
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
        public FsmString titleID;

        [RequiredField]
        [Tooltip("Authentication token for the user, returned as a byte array from Steam, and converted to a string (for example, the byte 0x08 should become '08').")]
        public FsmString steamTicket;

        [Tooltip("Automatically create a PlayFab account if one is not currently linked to this Steam account.")]
        public FsmBool createAccount;


        // Response Properties
        [ActionSection("Response Properties")]

        [Tooltip("Unique token authorizing the user and game at the server level, for the current session. (Read Only)")]
        public FsmString sessionTicket;

        [Tooltip("Player's unique PlayFabId. (Read Only)")]
        public FsmString playFabId;

        [Tooltip("Provides the last login time of the player. If there was no previous login, then it's DateTime.MinValue. (Read Only)")]
        public FsmString lastLoginTime;

        [Tooltip("Set whether this player is eligible for ad tracking. (Read Only)")]
        public FsmBool userSettingsAdTracking;


        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;


        [Tooltip("Fire this event when the Account is new.")]
        public FsmEvent newAccount;

        [Tooltip("Fire this event when the Account is already existing.")]
        public FsmEvent existingAccount;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {

            // The title ID goes into PlayFabSettings as well as into the request, so later PlayFab
            // calls in the session use the same title.
            PlayFabSettings.TitleId = titleID.Value;

            var request = new LoginWithSteamRequest
            {
                TitleId = titleID.Value,
                SteamTicket = steamTicket.Value,
                CreateAccount = createAccount.Value
            };

            PlayFabClientAPI.LoginWithSteam(request, (result) =>
            {

                // Outputs are written before any event is sent, so the state the event leads to
                // already sees them.
                playFabId.Value = result.PlayFabId;
                sessionTicket.Value = result.SessionTicket;
                userSettingsAdTracking.Value = result.SettingsForUser.NeedsAttribution;
                // The login time is stored as text from ToString, so its format follows that
                // conversion rather than a fixed layout.
                lastLoginTime.Value = result.LastLoginTime.ToString();

                if (log)
                {
                    Debug.Log("PVUELog - Logging In With Steam was successful (Client)!");
                }

                // NewlyCreated chooses exactly one of the two events: true sends newAccount, false
                // sends existingAccount.
                if (result.NewlyCreated)
                {

                    if (log)
                    {
                        Debug.Log("PVUELog - This is a new account!");
                    }

                    Fsm.Event(newAccount);
                }

                else
                {

                    if (log)
                    {
                        Debug.Log("PVUELog - This is an existing account!");
                    }


                    Fsm.Event(existingAccount);
                }


                // Runs after either event has been sent.
                Finish();

            }, (errorCall) =>
                   {
                       // Logged even when log is off, and no Finish follows.
                       Debug.Log("PVUELog - There was an error Logging In With Steam (Client)! The error is: '" + errorCall.Error + "'!");

                       error.Value = errorCall.Error.ToString();


                       Fsm.Event(errorEvent);

                   }
            );
        }
    }
}
