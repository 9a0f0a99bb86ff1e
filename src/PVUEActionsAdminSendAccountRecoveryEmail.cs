/*
 * Asks the admin API to send an account recovery email to the address held in email. The address
 * is sent unchanged, with no local format check. The action finishes on success. On failure it
 * logs unconditionally, stores the error code's name in error and fires errorEvent.
 */
using UnityEngine;
using PlayFab;
using PlayFab.Json;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Forces an email to be sent to the registered email address for the user's account, with a link allowing the user to change the password.")]
    public class PVUEActionsAdminSendAccountRecoveryEmail : FsmStateAction
	{
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("User email address attached to their account.")]
        public FsmString email;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
		{
            // Nothing here checks the value: whatever email.Value holds, including an empty
            // string, goes into the request.
            SendAccountRecoveryEmailRequest request = new SendAccountRecoveryEmailRequest
            {
                Email = email.Value
            };

            PlayFabAdminAPI.SendAccountRecoveryEmail(
                request,
                (result) =>
                    {
                        if (log)
                        {
                            UnityEngine.Debug.Log("PVUELog - Sending Account Recovery Email was successful (Admin)!");
                        }

                        Finish();
                    },
                (error) =>
                    {
                        // Failure does not call Finish; the state moves on only through
                        // errorEvent.
                        UnityEngine.Debug.Log("PVUELog - There was an error Sending Account Recovery Email (Admin)! The error is: '" + error.Error + "'!");

                        this.error.Value = error.Error.ToString();
                        Fsm.Event(errorEvent);
                    });
        }
    }
}
