/*
 * Opens a PlayFab purchase order for a cart of items and exposes the order ID, cart contents,
 * payment options and balances as PlayMaker variables. OnEnter first converts the editor's array
 * of wrapper objects into a list of new SDK ItemPurchaseRequest objects, copying each field, and
 * then sends the order asynchronously. The returned order ID is the input a PayForPurchase action
 * takes. The success callback wraps each cart line and payment option in a ScriptableObject and
 * splits the balance dictionary into parallel key and value arrays before calling Finish. Failures
 * store the error and fire errorEvent.
 */
using System;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using HutongGames.PlayMaker;
using Object = UnityEngine.Object;
using WeltaLin.ClientModels;
using CartItem = WeltaLin.ClientModels.CartItem;
using PaymentOption = WeltaLin.ClientModels.PaymentOption;
using ItemPurchaseRequest = PlayFab.ClientModels.ItemPurchaseRequest;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
	public class PVUEActionsClientStartPurchase : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Catalog version for the items to be purchased. Defaults to most recent catalog.")]
		public FsmString catalogVersion;

		[Tooltip("Store through which to purchase items. If not set, prices will be pulled from the catalog itself.")]
		public FsmString storeID;

		/// <summary>
		/// Each element must be a WeltaLin.ClientModels.ItemPurchaseRequest whose
		/// itemPurchaseRequest field holds the SDK request to send.
		/// </summary>
		[RequiredField]
		[ArrayEditor(typeof(WeltaLin.ClientModels.ItemPurchaseRequest))]
		[Tooltip("Array of items to purchase.")]
		public FsmArray items;

		[ActionSection("Response Properties")]

		[Tooltip("Purchase order identifier.")]
		public FsmString orderID;

		[Tooltip("Array of items to purchase.")]
		[ArrayEditor(typeof(CartItem))]
		public FsmArray contents;

		[Tooltip("Array of items to purchase.")]
		[ArrayEditor(typeof(PaymentOption))]
		public FsmArray paymentOptions;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Current virtual currency totals for the user. Key in Key-Value pair. (Read Only)")]
		public FsmArray VirtualCurrencyBalances_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip("Current virtual currency totals for the user. Value in Key-Value pair. (Read Only)")]
		public FsmArray VirtualCurrencyBalances_Values;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			List<ItemPurchaseRequest> items2 = new List<ItemPurchaseRequest>();
			ItemPurchaseRequest[] cart;
			// Each stored value is cast to that wrapper type; one of another type becomes null.
			var itemWrappers = Array.ConvertAll(items.Values, v => v as WeltaLin.ClientModels.ItemPurchaseRequest);
			cart = new ItemPurchaseRequest[itemWrappers.Length];
			for (int i = 0; i < cart.Length; i++)
			{
				cart[i] = new ItemPurchaseRequest();
				cart[i] = itemWrappers[i].itemPurchaseRequest;
			}
			// Each cart entry is rebuilt field by field into a new object, so the list sent holds
			// its own copies of the ID, quantity, annotation and upgrade list.
			for (int i = 0; i < cart.Length; i++)
			{
				items2.Add(new ItemPurchaseRequest());
				ItemPurchaseRequest item = cart[i];
				items2[i].ItemId = item.ItemId;
				items2[i].Quantity = Convert.ToUInt32(item.Quantity);
				items2[i].Annotation = item.Annotation;
				List<string> upgradeFromItems = new List<string>();
				// Every cart entry needs a non-null UpgradeFromItems list, since its Count is read
				// with no null check; an empty list copies as empty.
				for (int j = 0; j < item.UpgradeFromItems.Count; j++)
				{
					upgradeFromItems.Add(item.UpgradeFromItems[j]);
				}
				items2[i].UpgradeFromItems = upgradeFromItems;
			}
			
			// Only catalog, store and item list go out; the order ID is assigned by the server and
			// comes back in the result.
			var request = new StartPurchaseRequest()
			{
				CatalogVersion = catalogVersion.Value,
				StoreId = storeID.Value,
				Items = items2
			};
			
			PlayFabClientAPI.StartPurchase(request, (result) =>
			{
				orderID.Value = result.OrderId;

				// Cart lines and payment options are wrapped one ScriptableObject per entry, in
				// server order, replacing the arrays' previous contents.
				CartItem[] contents2 = new CartItem[result.Contents.Count];
				for (int i = 0; i < result.Contents.Count; i++)
				{
					contents2[i] = ScriptableObject.CreateInstance<CartItem>();
					contents2[i].cartItem = result.Contents[i];
				}
				contents.Values = contents2;

				PaymentOption[] paymentOptions2 = new PaymentOption[result.PaymentOptions.Count];
				for (int i = 0; i < result.PaymentOptions.Count; i++)
				{
					paymentOptions2[i] = ScriptableObject.CreateInstance<PaymentOption>();
					paymentOptions2[i].paymentOption = result.PaymentOptions[i];
				}
				paymentOptions.Values = paymentOptions2;

				// Keys and Values of one Dictionary enumerate in the same order, so balances
				// {A:50, B:3} give keys [A, B] and values [50, 3].
				VirtualCurrencyBalances_Keys.Values = new List<string>(result.VirtualCurrencyBalances.Keys).ToArray();
				List<int> tempVCB_Values = new List<int>(result.VirtualCurrencyBalances.Values);
				VirtualCurrencyBalances_Values.Values = new object[tempVCB_Values.Count];
				for (int i = 0; i < result.VirtualCurrencyBalances.Values.Count; i++)
				{
					VirtualCurrencyBalances_Values.Values[i] = tempVCB_Values[i];
				}

				if(log == true) { Debug.Log("PVUELog - Starting Purchase was successful (Client)!"); }
				Finish();
			}, (errorCall) =>
			{
				// Failures are logged whatever the log flag says.
				Debug.Log("PVUELog - There was an error Starting Purchase (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				// Finish is not called on this path, so the state leaves only through a transition
				// on errorEvent.
				Fsm.Event(errorEvent);
			});
		}
	}
}
