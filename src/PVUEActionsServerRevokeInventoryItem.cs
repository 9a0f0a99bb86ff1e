/// Description: This Action file manages Function calls for Revoking Inventory Item for Server-side.

namespace HutongGames.PlayMaker.Actions
{
	using PlayFab.ServerModels;

	/// <summary>
	/// Revokes one item instance from a player's inventory. When a character ID is given, the
	/// revoke targets that character. Only success or failure is reported.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Revokes access to an item in a user's inventory.")]
    public class PVUEActionsServerRevokeInventoryItem : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed..")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Unique PlayFab assigned instance identifier of the item.")]
        public FsmString itemInstanceID;
        /// <summary>
        /// Not marked as required. Its value is always copied into the request, whether or not it
        /// was set.
        /// </summary>
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        /// <summary>
        /// Applies only to the success message.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Reads the IDs on entry and sends one asynchronous request. Success finishes the action
        /// and failure fires the error event.
        /// </summary>
        public override void OnEnter()
        {
            RevokeInventoryItemRequest request = new RevokeInventoryItemRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                ItemInstanceId = itemInstanceID.Value
            };
            // The response is not read, because the action has no outputs besides error.
            PlayFab.PlayFabServerAPI.RevokeInventoryItem(request, result =>
            {
                if (log)
                    UnityEngine.Debug.Log("PVUELog - Revoking Inventory Item was successful (Server)!");
                
                Finish();

            }, errorCall =>
            {
                // Always logged. The error name is stored and Finish is skipped in favour of the
                // error event.
                UnityEngine.Debug.Log("PVUELog - There was an error Revoking Inventory Item (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
