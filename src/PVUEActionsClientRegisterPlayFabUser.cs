/*
 * Creates a new PlayFab account from a PlayMaker FSM. OnEnter sets the global title ID, builds the
 * registration request from the name, email, password, display name and the requireUserAndEmail
 * flag, and starts the asynchronous call. On success the new session ticket, PlayFab ID, returned
 * user name and ad-tracking flag are written to FSM variables and the action finishes. On failure
 * the error text is stored and errorEvent is sent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    ///  This action is used to register a new Playfab user account.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Registers a new Playfab user account. You must supply either a username or an email address.")]
    public class PVUEActionsClientRegisterPlayFabUser : FsmStateAction
    {
        /// Request Properties
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
        public FsmString titleID;

        [Tooltip("PlayFab username for the account.")]
        public FsmString userName;

        [Tooltip("User email address attached to their account.")]
        public FsmString email;

        [RequiredField]
        [Tooltip("Password for the PlayFab account (6-30 characters).")]
        public FsmString password;

        [Tooltip("An optional parameter for setting the display name for this title.")]
        public FsmString displayName;


        // Response Properties
        [ActionSection("Response Properties")]

        [Tooltip("Unique token authorizing the user and game at the server level, for the current session. (Read Only)")]
        public FsmString sessionTicket;

        [Tooltip("Player's unique PlayFabId. (Read Only)")]
        public FsmString playFabId;

        [Tooltip("PlayFab unique user name. (Read Only)")]
        public FsmString userNameResponse;

        [Tooltip("Set whether this player is eligible for ad tracking. (Read Only)")]
        public FsmBool userSettingsAdTracking;
 

        // Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;


        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        /// <summary>
        /// Defaults to true through its field initializer. There is no Reset override here, so only
        /// the inspector changes it.
        /// </summary>
        [Tooltip("An optional parameter that specifies whether both the username and email parameters are required. If true, both parameters are required; if false, the user must supply either the username or email parameter. The default value is true.")]
        public bool requireUserAndEmail = true;


        public override void OnEnter()
        {
            // Written globally before the call, so client calls that follow the registration use
            // the same title.
            PlayFabSettings.TitleId = titleID.Value;


            // Every FsmString value is passed as-is. The flag goes to RequireBothUsernameAndEmail,
            // so with the default true the request asks for both the user name and the email.
            var request = new RegisterPlayFabUserRequest
            {
                TitleId = titleID.Value,
                Username = userName.Value,
                Email = email.Value,
                Password = password.Value,

                RequireBothUsernameAndEmail = requireUserAndEmail,

                DisplayName = displayName.Value

            };


            PlayFabClientAPI.RegisterPlayFabUser(request, (result) =>
            {

                playFabId.Value = result.PlayFabId;
                sessionTicket.Value = result.SessionTicket;
                userSettingsAdTracking.Value = result.SettingsForUser.NeedsAttribution;
                // The returned name goes to its own output, which leaves the userName input
                // untouched.
                userNameResponse.Value = result.Username;

                if (log)
                {
                    Debug.Log("PVUELog - Registering Playfab User was successful (Client)!");
                }


                Finish();

            }, (errorCall) =>
                   {

                       // Logged whether or not log is set. This path sends errorEvent and does not
                       // call Finish.
                       Debug.Log("PVUELog - There was an error Registering Playfab User (Client)! The error is: '" + errorCall.Error + "'!");

                       error.Value = errorCall.Error.ToString();


                       Fsm.Event(errorEvent);

                   }
            );
        }
    }
}
