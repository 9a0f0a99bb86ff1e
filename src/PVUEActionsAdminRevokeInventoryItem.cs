using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Revokes access to an item in a user's inventory.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Revokes access to an item in a user's inventory.")]
    public class PVUEActionsAdminRevokeInventoryItem : FsmStateAction
    {
        #region Request Parameters

        /// <summary>
        /// characterID is marked required and itemInstanceID is not. All three strings are sent
        /// exactly as set, empty values included.
        /// </summary>
        [ActionSection("Request Properties")]
        
        /// <summary>
        /// Unique PlayFab assigned ID of the user on whom the operation will be performed.
        /// </summary>
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed..")]
        public FsmString playfabID;

        /// <summary>
        /// Unique PlayFab assigned ID for a specific character owned by a user.
        /// </summary>
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        /// <summary>
        /// Unique PlayFab assigned instance identifier of the item.
        /// </summary>
        [Tooltip("Unique PlayFab assigned instance identifier of the item.")]
        public FsmString itemInstanceID;

        #endregion

        #region Configuration Parameters

        [ActionSection("Miscellaneous Properties")]

        /// <summary>
        /// Gets the error string fired.
        /// </summary>
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Turn on the provided debug info.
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
        /// Nothing is read back from the result. Only reaching Finish or errorEvent tells the graph
        /// whether the revoke went through.
        /// </summary>
        public override void OnEnter()
        {
            // Prepare our Request
            var Request = new RevokeInventoryItemRequest
            {
                /// Unique PlayFab assigned ID of the user on whom the operation will be performed.
                PlayFabId = playfabID.Value,

                /// Unique PlayFab assigned ID for a specific character owned by a user.
                CharacterId = characterID.Value,

                /// Unique PlayFab assigned instance identifier of the item to be removed.
                ItemInstanceId = itemInstanceID.Value

            };

            PlayFabAdminAPI.RevokeInventoryItem(Request,
                // This here is the Success Callback.
                (result) =>
                {
                    // No return value on success required.

                    if (log == true)
                    {
                        UnityEngine.Debug.Log("PVUELog - Revoking Inventory Item was successful!");
                    }

                    this.Finish();
                },
                // This here is the Error Callback.
                (errorCall) =>
                {
                    // Finish is skipped here, so a failed revoke leaves the state only through
                    // errorEvent.
                    UnityEngine.Debug.Log("PVUELog - There was an error Revoking Inventory Item! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }

        #endregion
    }
}
