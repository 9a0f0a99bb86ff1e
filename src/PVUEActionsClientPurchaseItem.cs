/*
 * Buys one catalog item with virtual currency through PlayFab and stores the granted item
 * instances in a PlayMaker array. OnEnter copies the item, currency, price, catalog version, store
 * and character ID into the request and starts the asynchronous call. On success every granted
 * item is wrapped in a ScriptableObject and Finish is called. On failure the error name is stored
 * and errorEvent is sent.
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
	 * Buys a single item with virtual currency. You must specify both the virtual currency to use to purchase, as well as what the client believes the price to be. This lets the server fail the purchase if the price has changed
	 */
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Buys a single item with virtual currency. You must specify both the virtual currency to use to purchase, as well as what the client believes the price to be. This lets the server fail the purchase if the price has changed.")]
	public class PVUEActionsClientPurchaseItem : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique identifier of the item to purchase.")]
		public FsmString itemID;

		[RequiredField]
		[Tooltip("Virtual currency to use to purchase the item.")]
		public FsmString virtualCurrency;

		[RequiredField]
		[Tooltip("Price the client expects to pay for the item (in case a new catalog or store was uploaded, with new prices).")]
		public FsmInt price;
		
		[Tooltip("Catalog version for the items to be purchased (defaults to most recent version.")]
		public FsmString catalogVersion;
		
		[Tooltip("Store to buy this item through. If not set, prices default to those in the catalog.")]
		public FsmString storeID;
		
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		
		[ActionSection("Response Properties")]

		[UIHint(UIHint.Variable)]
		[Tooltip("Details for the items purchased. (Read Only)")]
		[ArrayEditor(typeof(ItemInstance))]
		public FsmArray items;
		
		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			var request = new PurchaseItemRequest()
			{
				ItemId = itemID.Value,
				VirtualCurrency = virtualCurrency.Value,
				Price = price.Value,
				CatalogVersion = catalogVersion.Value,
				StoreId = storeID.Value,
				CharacterId = characterID.Value
			};
			
			PlayFabClientAPI.PurchaseItem(request, (result) =>
			{
				// The result is a list, so the output is sized by result.Items.Count rather than
				// assumed to hold one item.
				ItemInstance[] items2 = new ItemInstance[result.Items.Count];
				for (int i = 0; i < result.Items.Count; i++)
				{
					items2[i] = ScriptableObject.CreateInstance<ItemInstance>();
					items2[i].itemInstance = result.Items[i];
				}
				// Overwrites the variable on each run, so items from earlier purchases are not
				// kept in it.
				items.Values = items2;

				if(log == true) { Debug.Log("PVUELog - Purchasing Item was successful (Client)!"); }
				Finish();
			}, (errorCall) =>
			{
				// Failures are logged to the console regardless of the log flag.
				Debug.Log("PVUELog - There was an error Purchasing Item (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				// Finish is not called here, so a transition on errorEvent is needed to leave the
				// state.
				Fsm.Event(errorEvent);
			});
		}
	}
}
