/// Description: This Action file manages Function calls for Modifying Item Uses for Server-side.

namespace HutongGames.PlayMaker.Actions
{
	using PlayFab.ServerModels;

	/// <summary>
	/// Adds uses to, or removes uses from, one item instance in a player's inventory. It then
	/// reports the instance ID and remaining uses that the server returns.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Modifies the number of remaining uses of a player's inventory item.")]
    public class PVUEActionsServerModifyItemUses : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose item is being modified.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Unique instance identifier of the item to be modified.")]
        public FsmString itemInstanceID;
        /// <summary>
        /// A signed count: a positive value adds uses and a negative value removes them, as the
        /// tooltip states.
        /// </summary>
        [RequiredField]
        [Tooltip("Number of uses to add to the item. Can be negative to remove uses.")]
        public FsmInt usesToAdd;

        [ActionSection("Response Properties")]

        [Tooltip("Unique instance identifier of the item with uses consumed.")]
        public FsmString itemID;
        /// <summary>
        /// Set only on success, from the server's remaining count for that instance.
        /// </summary>
        [Tooltip("Number of uses remaining on the item.")]
        public FsmInt remainingUses;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Sends a single asynchronous request. Both output variables are written before Finish, so
        /// states entered afterwards see the new values.
        /// </summary>
        public override void OnEnter()
        {
            ModifyItemUsesRequest request = new ModifyItemUsesRequest
            {
                PlayFabId = playfabID.Value,
                ItemInstanceId = itemInstanceID.Value,
                UsesToAdd = usesToAdd.Value
            };
            PlayFab.PlayFabServerAPI.ModifyItemUses(request, result =>
            {
                // Both outputs come from the response, not from the input fields.
                itemID.Value = result.ItemInstanceId;
                remainingUses.Value = result.RemainingUses;

                if (log)
                    UnityEngine.Debug.Log("PVUELog - Modifying Item Uses was successful!");
                
                Finish();

            }, errorCall =>
            {
                // Logged even when log is off. The outputs are left unchanged, and the error event
                // fires in place of Finish.
                UnityEngine.Debug.Log("PVUELog - There was an error Modifying Item Uses! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
