/// Description: This Action file manages Function calls for Redeeming Coupon for Server-side.

namespace HutongGames.PlayMaker.Actions
{
	using PlayFab.ServerModels;
	using ItemInstance = WeltaLin.ServerModels.ItemInstance;

	/// <summary>
	/// Redeems a coupon code for one player through the server API. Each item granted by the coupon
	/// is returned as a wrapper object in an array variable.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Adds the virtual goods associated with the coupon to the user's inventory. Coupons can be generated via the Promotions->Coupons tab in the PlayFab Game Manager.")]
    public class PVUEActionsServerRedeemCoupon : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Generated coupon code to redeem.")]
        public FsmString couponCode;
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        /// <summary>
        /// Optional; its current value is sent as is.
        /// </summary>
        [Tooltip("Catalog version of the coupon.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]

        [UIHint(UIHint.Variable)]
        [Tooltip("Items granted to the player as a result of redeeming the coupon. (Read Only)")]
        [ArrayEditor(typeof(ItemInstance))]
        public FsmArray grantedItems;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        /// <summary>
        /// Builds the request from the code, player and catalog version, then waits on the
        /// asynchronous result to either finish or fire the error event.
        /// </summary>
        public override void OnEnter()
        {
            RedeemCouponRequest request = new RedeemCouponRequest
            {
                CouponCode = couponCode.Value,
                PlayFabId = playfabID.Value,
                CatalogVersion = catalogVersion.Value
            };
            PlayFab.PlayFabServerAPI.RedeemCoupon(request, result =>
            {
                // One wrapper is made per granted item, at the same index. A coupon that yields
                // two items gives a two-slot array, and an empty grant list gives an empty array.
                ItemInstance[] grantedItemsTemp = new ItemInstance[result.GrantedItems.Count];
                for (int i = 0; i < result.GrantedItems.Count; i++)
                {
                    grantedItemsTemp[i] = UnityEngine.ScriptableObject.CreateInstance<ItemInstance>();
                    grantedItemsTemp[i].itemInstance = result.GrantedItems[i];
                }
				// Assigned before Finish so later states read the new items.
				grantedItems.Values = grantedItemsTemp;
				
				if (log)
                    UnityEngine.Debug.Log("PVUELog - Redeeming Coupon was successful (Server)!");
                
                Finish();

            }, errorCall =>
            {
                // Always logged. The error name is stored and the error event fires instead of
                // Finish.
                UnityEngine.Debug.Log("PVUELog - There was an error Redeeming Coupon (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
