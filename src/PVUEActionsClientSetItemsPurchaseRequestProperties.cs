/*
 * Builds purchase request entries from parallel per-item arrays and publishes them to an FSM array
 * without calling the backend. Entry j takes itemIDs[j], quantities[j], annotations[j] and
 * upgradeFromItems[j], so all four arrays are read at each index up to the length of itemIDs. Each
 * entry is then wrapped in a ScriptableObject so it can be held in the object-typed items array,
 * and the action finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Sets the Request Properties of the Statistic Update.")]
	public class PVUEActionsClientSetItemsPurchaseRequestProperties : FsmStateAction
	{
		[ActionSection ("Request Properties")] 
		[RequiredField]
		[Tooltip("Unique ItemId of the item to purchase.")]
		public FsmString[] itemIDs;
		[RequiredField]
		[Tooltip("How many of this item to purchase.")]
		public FsmInt[] quantities;
		[Tooltip("Title-specific text concerning this purchase.")]
		public FsmString[] annotations;
		[Tooltip("Items to be upgraded as a result of this purchase (upgraded items are hidden, as they are 'replaced' by the new items).")]
		[ArrayEditor(VariableType.String)]
		public UpgradeFromItems[] upgradeFromItems;
		
		[ActionSection ("Response Properties")] 
		[UIHint(UIHint.FsmObject)]
		[Tooltip("Statistics to return.")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.ItemPurchaseRequest))]
		public FsmArray items;
		
		[ActionSection ("Miscellaneous Properties")] 
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;				

		public class UpgradeFromItems
		{
			[ArrayEditor(VariableType.String)]
			public FsmArray upgradeFromItems;
		}

		public override void OnEnter()
		{
			var playFabPurchaseRequest = new List<PlayFab.ClientModels.ItemPurchaseRequest>();

			// itemIDs sets the count. With two IDs, indexes 0 and 1 are read from every other
			// array, so each of those arrays needs at least as many elements.
			for (int j = 0;j < this.itemIDs.Length;++j)
			{
				List<string> someItems = new List<string>(Array.ConvertAll(this.upgradeFromItems[j].upgradeFromItems.Values, v => v as string));

				playFabPurchaseRequest.Add(new PlayFab.ClientModels.ItemPurchaseRequest());
				playFabPurchaseRequest[j].ItemId = this.itemIDs[j].Value;
				// Convert.ToUInt32 throws OverflowException for a negative quantity, so quantities
				// must be zero or more.
				playFabPurchaseRequest[j].Quantity = Convert.ToUInt32 (this.quantities[j].Value);
				playFabPurchaseRequest[j].Annotation = this.annotations[j].Value;
				playFabPurchaseRequest[j].UpgradeFromItems = someItems;
			}

			var items1 = new WeltaLin.ClientModels.ItemPurchaseRequest[playFabPurchaseRequest.Count];
			for (int k = 0;k < playFabPurchaseRequest.Count;++k)
			{
				items1[k] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.ItemPurchaseRequest > ();
				items1[k].itemPurchaseRequest = playFabPurchaseRequest[k];
			}

			// Replaces the whole array, so entries from an earlier run are dropped.
			this.items.Values = items1;

			Finish ();	
		}
	}
}
