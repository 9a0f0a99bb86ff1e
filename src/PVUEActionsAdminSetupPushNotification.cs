/*
 * Registers push notification credentials for one platform with the title through the admin API.
 * OnEnter copies the five request inputs from their PlayMaker variables in one step and sends
 * them. The success callback optionally logs and calls Finish. The error callback logs only the
 * error, stores it in error and fires errorEvent, leaving the state running.
 */
using HutongGames.PlayMaker;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Sets the Amazon Resource Name (ARN) for iOS and Android push notifications. Documentation on the exact restrictions can be found at: docs.aws.amazon.com/sns/latest/api/API_CreatePlatformApplication.html. Currently, Amazon device Messaging is not supported.")]
    public class PVUEActionsAdminSetupPushNotification : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Name of the application sending the message (application names must be made up of only uppercase and lowercase ASCII letters, numbers, underscores, hyphens, and periods, and must be between 1 and 256 characters long).")]
        public FsmString name;

        [RequiredField]
        [Tooltip("Supported notification platforms are Apple Push Notification Service (APNS and APNS_SANDBOX) for iOS and Google Cloud Messaging (GCM) for Android.")]
        public FsmString platform;

        /// <summary>
        /// Unlike the other inputs, this one is not marked required, so its value may be empty when
        /// sent.
        /// </summary>
        [Tooltip("For APNS, this is the PlatformPrincipal (SSL Certificate).")]
        public FsmString key;

        [RequiredField]
        [Tooltip("Credential is the Private Key for APNS/APNS_SANDBOX, and the API Key for GCM.")]
        public FsmString credential;

        /// <summary>
        /// Read through its Value, so the request receives a plain bool taken at the moment OnEnter
        /// runs.
        /// </summary>
        [RequiredField]
        [Tooltip("Replace any existing ARN with the newly generated one. If this is set to false, an error will be returned if notifications have already setup for this platform.")]
        public FsmBool overwriteOldARN;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Every field is read once here, so changing the PlayMaker variables afterwards has no
            // effect on a request already sent.
            SetupPushNotificationRequest request = new SetupPushNotificationRequest
            {
                Name = name.Value,
                Platform = platform.Value,
                Key = key.Value,
                Credential = credential.Value,
                OverwriteOldARN = overwriteOldARN.Value
            };

            PlayFab.PlayFabAdminAPI.SetupPushNotification(request, (PlayFab.AdminModels.SetupPushNotificationResult result) =>
            {
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Setting Push Notification was successful!");
                }

                Finish();
            },
            (PlayFab.PlayFabError errorCall) =>
            {
                // Only errorCall.Error is written to the log, never the request, so the credential
                // text does not appear in console output from this action.
                UnityEngine.Debug.Log("PVUELog - There was an error Setting Push Notification! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
