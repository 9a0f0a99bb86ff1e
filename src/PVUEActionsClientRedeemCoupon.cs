/*
 * Redeems a coupon code through PlayFab and places the granted items in a PlayMaker array. OnEnter
 * sends the code and catalog version asynchronously. The success callback wraps each granted item
 * in a ScriptableObject, replaces the array contents and calls Finish. The failure callback stores
 * the error name and fires errorEvent without finishing.
 */
using System;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using HutongGames.PlayMaker;
using Object = UnityEngine.Object;
using WeltaLin.ClientModels;
using ItemInstance = WeltaLin.ClientModels.ItemInstance;

namespace HutongGames.PlayMaker.Actions
{
	/*
	 * Adds the virtual goods associated with the coupon to the user's inventory. Coupons can be generated via the Promotions->Coupons tab in the PlayFab Game Manager
	 */
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Adds the virtual goods associated with the coupon to the user's inventory. Coupons can be generated via the Promotions->Coupons tab in the PlayFab Game Manager.")]
	public class PVUEActionsClientRedeemCoupon : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Generated coupon code to redeem.")]
		public FsmString couponCode;
		
		[Tooltip("Catalog version of the coupon.")]
		public FsmString catalogVersion;

		[ActionSection("Response Properties")]

		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(ItemInstance))]
		[Tooltip("Items granted to the player as a result of redeeming the coupon. (Read Only)")]
		public FsmArray grantedItems;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			var request = new RedeemCouponRequest()
			{
				CouponCode = couponCode.Value,
				CatalogVersion = catalogVersion.Value
			};
			
			PlayFabClientAPI.RedeemCoupon(request, (result) =>
			{
				// Sized from result.GrantedItems.Count, so a coupon that grants nothing leaves an
				// empty array rather than the previous contents.
				ItemInstance[] items = new ItemInstance[result.GrantedItems.Count];
				for (int i = 0; i < result.GrantedItems.Count; i++)
				{
					items[i] = ScriptableObject.CreateInstance<ItemInstance>();
					items[i].itemInstance = result.GrantedItems[i];
				}
				grantedItems.Values = items;

				if(log == true) { Debug.Log("PVUELog - Redeeming Coupon was successful (Client)!"); }
				Finish();
			}, (errorCall) =>
			{
				// Logged unconditionally; the log flag only controls the success message.
				Debug.Log("PVUELog - There was an error Redeeming Coupon (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
