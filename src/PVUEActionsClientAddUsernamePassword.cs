/*
 * Adds a PlayFab username, password and email to the currently signed-in account by sending an
 * AddUsernamePasswordRequest through PlayFabClientAPI. OnEnter copies the three FsmString inputs
 * into the request and returns. The success callback writes the confirmed username into
 * theUserName and finishes the action. The failure callback stores the error text and fires
 * errorEvent without finishing.
 */
using PlayFab;
using PlayFab.Internal;
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    //     Adds playfab username/password auth to an existing semi-anonymous account created via a 3rd party auth method.
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Adds playfab username/password auth to an existing semi-anonymous account created via a 3rd party auth method.")]
    public class PVUEActionsClientAddUsernamePassword : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [Tooltip("PlayFab username for the account.")]
        public FsmString UserName;

        [Tooltip("User email address attached to their account.")]
        public FsmString Email;

        /// <summary>
        /// Only this field is marked required in the editor; UserName and Email go into the request
        /// as they are, even when empty.
        /// </summary>
        [Tooltip("Password for the PlayFab account (6-30 characters).")]
        [RequiredField]
        public FsmString Password;

        [ActionSection("Response Properties")]

        [Tooltip("PlayFab unique user name. (Read Only)")]
        public FsmString theUserName;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public PVUEActionsClientAddUsernamePassword () { }

        public override void OnEnter()
        {
            AddUsernamePasswordRequest theRequest = new AddUsernamePasswordRequest()
            {
                Username = UserName.Value,
                Email = Email.Value,
                Password = Password.Value,
            };

            PlayFabClientAPI.AddUsernamePassword(theRequest, (result) =>
                {
                    // The username comes from the server's reply, not from the UserName input.
                    theUserName.Value = result.Username.ToString();

                    if (log)
                    {
                        Debug.Log("PVUELog - The Username " + result.Username + " registration is successful!");
                    }

                    Finish();

                }, (errorCall) =>
                {
                    Debug.Log("PVUELog - There was an error registering player to PlayFab account! The error is: '" + errorCall.Error + "'!");

                    // Set before the event fires so the next state already sees the message; log
                    // does not affect the Debug.Log above.
                    error.Value = errorCall.Error.ToString();

                    Fsm.Event(errorEvent);
                }
            );
        }
    }
}
