using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Updates the key-value store of custom publisher settings.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the key-value store of custom publisher settings.")]
    public class PVUEActionsAdminSetPublisherData : FsmStateAction
    {
        #region Request Parameters

        /// <summary>
        /// Only key is required. value may be left empty, and both are sent without trimming or
        /// other changes.
        /// </summary>
        [ActionSection("Request Properties")]

        /// <summary>
        /// Key we want to set a value on (note, this is additive - will only replace an existing key's value if they are the same name.)
        /// Keys are trimmed of whitespace. Keys may not begin with the '!' character.
        /// </summary>
        [RequiredField]
        [Tooltip("Key we want to set a value on (note, this is additive - will only replace an existing key's value if they are the same name.) Keys are trimmed of whitespace. Keys may not begin with the '!' character.")]
        public FsmString key;

        /// <summary>
        /// New value to set. Set to null to remove a value.
        /// </summary>
        [Tooltip("New value to set. Set to null to remove a value.")]
        public FsmString value;

        #endregion

        #region Configuration Parameters

        [ActionSection("Miscellaneous Properties")]

        /// <summary>
        /// Gets the error string fired.
        /// </summary>
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Turn on the provide the debug info.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Fire this event when a Login error is received.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        #region Execution Code

        /// <summary>
        /// value.Value is passed as is. The null-removes-the-key rule noted above applies only when
        /// it is actually null, not when it is an empty string.
        /// </summary>
        public override void OnEnter()
        {
            // Prepare our Request
            var Request = new SetPublisherDataRequest
            {
                /// Key we want to set a value on (note, this is additive - will only replace an existing key's value if they are the same name.)
                /// Keys are trimmed of whitespace. Keys may not begin with the '!' character.
                Key = key.Value,

                /// New value to set. Set to null to remove a value.
                Value = value.Value
            };

            // The result carries nothing to copy out, so success goes straight to Finish.
            PlayFabAdminAPI.SetPublisherData(Request,
                // This here is the Success Callback.
                (result) =>
                {
                    // We don't have any results to return here, since we are just dropping stuff into a Key/Value table, but we could send a confirmation back.
                    if (log == true)
                    {
                        UnityEngine.Debug.Log("PVUELog - Setting Publisher Data was successful!");
                    }

                    this.Finish();
                },
                // This here is the Error Callback.
                (errorCall) =>
                {
                    // On failure the publisher data is left as the service had it, and only
                    // errorEvent moves the state on.
                    UnityEngine.Debug.Log("PVUELog - There was an error Setting Publisher Data! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }

        #endregion
    }
}
