/*
 * Writes one custom title setting by sending a single key and its new value to the admin API. The
 * success callback optionally logs and calls Finish. The error callback always logs the error,
 * copies it into error and fires errorEvent, so a failed write does not finish the state by
 * itself.
 */
using HutongGames.PlayMaker;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Creates and updates the key-value store of custom title settings.")]
    public class PVUEActionsAdminSetTitleData : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Key we want to set a value on (note, this is additive - will only replace an existing key's value if they are the same name.) Keys are trimmed of whitespace. Keys may not begin with the '!' character.")]
        public FsmString key;

        [Tooltip("New value to set. Set to null to remove a value.")]
        public FsmString value;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {

            // Both strings are sent unchanged; no trimming or validation happens here.
            SetTitleDataRequest request = new SetTitleDataRequest
            {
                Key = key.Value,
                Value = value.Value,
            };

            PlayFab.PlayFabAdminAPI.SetTitleData(request, (PlayFab.AdminModels.SetTitleDataResult result) =>
            {

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Setting Title Data was successful!");
                }

                Finish();
            },
            (PlayFab.PlayFabError errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Setting Title Data! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
