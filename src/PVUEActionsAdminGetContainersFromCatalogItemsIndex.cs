/*
 * Copies the container settings of one catalog item, picked by index, into state-machine outputs.
 * These are the key item ID, the item and random-table ID arrays, and the virtual currency grants
 * split into parallel key and value arrays. OnEnter does everything in one pass and finishes at
 * once. When the item has no container, or the container grants no currency, the affected outputs
 * are left unchanged, and a message is logged only if log is on.
 */
using System.Collections.Generic;
using PlayFab.AdminModels;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Item Catalog Container properties using given index.")]
	public class PVUEActionsAdminGetContainersFromCatalogItemsIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Which catalog is being requested?")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem))] public FsmArray catalog;
		[Tooltip("The index of the item requested from the Catalog.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		[Tooltip("ItemId for the catalog item used to unlock the container, if any (if not specified, a call to UnlockContainerItem will open the container, adding the contents to the player inventory and currency balances). (Read Only)")]
		public FsmString keyItemId;
		[Tooltip("Unique ItemId values for all items which will be added to the player inventory, once the container has been unlocked. (Read Only)")]
		[ArrayEditor(VariableType.String)] public FsmArray itemContents;
		[Tooltip("Unique TableId values for all RandomResultTable objects which are part of the container (once unlocked, random tables will be resolved and add the relevant items to the player inventory). (Read Only)")]
		[ArrayEditor(VariableType.String)] public FsmArray resultTableContents;
		/// <summary>
		/// Entry i of this array and entry i of VirtualCurrencyContents_Values form one currency
		/// and amount pair. Both arrays are filled together from one dictionary.
		/// </summary>
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)] public FsmArray VirtualCurrencyContents_Keys;
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Value of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int)] public FsmArray VirtualCurrencyContents_Values;

		
		[ActionSection("Miscellaneous Properties")]
		//Turn on the provide the debug info.
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		/// <summary>
		/// index must be within the array and the element must be the wrapper type. If not, the
		/// indexer or the null from the as-cast stops the action before any output is set.
		/// </summary>
		public override void OnEnter()
		{
			//Convert the catalog value into a PlayFab Admin Catalog Item.
			CatalogItem catalogItem = (catalog.Values[index.Value] as WeltaLin.AdminModels.CatalogItem).catalogItem;
			
			//If the item has a Container, then get the container properties.
			if(catalogItem.Container != null){
				keyItemId.Value = catalogItem.Container.KeyItemId;
				
				// Both lists are later turned into arrays with ToArray; a list that is not set
				// gives an empty array.
				List<string> containerItemContent = catalogItem.Container.ItemContents;
				List<string> containerTableContent = catalogItem.Container.ResultTableContents;
				
				if(catalogItem.Container.VirtualCurrencyContents != null){
					// A dictionary enumerates its keys and values in matching order, which keeps
					// the two output arrays aligned. For example, {"GD": 100, "SC": 5} gives keys
					// ["GD","SC"] and values [100, 5].
					List<string> vcrKeyList = new List<string> (catalogItem.Container.VirtualCurrencyContents.Keys);
					List<uint> vcrValueList = new List<uint> (catalogItem.Container.VirtualCurrencyContents.Values);
					
					VirtualCurrencyContents_Keys.Values = vcrKeyList.ToArray();
					// The value array is sized first and then filled slot by slot, because each
					// uint amount must become a boxed int for an Int-typed array. Convert.ToInt32
					// throws OverflowException for an amount above int.MaxValue.
					VirtualCurrencyContents_Values.Values = new object[vcrValueList.Count];
					
					//Convert each value into an integer.
					for(int i =0; i < vcrValueList.Count; i++){
						((object[])VirtualCurrencyContents_Values.Values)[i] = System.Convert.ToInt32(vcrValueList[i]);
					}
				}
				//Debug the Item Catalog Container has no Virtual Currency Contents error.
				else if(log == true)
					Debug.Log("PVUEError - The Item index " + index.Value + " in the Catalog's Container does not have Virtual Currency Contents!");
				
				// These assignments run whether or not currency was present, so the item and table
				// arrays are refreshed even when the currency arrays are not.
				itemContents.Values = containerItemContent != null ? containerItemContent.ToArray() : new string[0];
				resultTableContents.Values = containerTableContent != null ? containerTableContent.ToArray() : new string[0];
			}
			//Debug the Item Catalog is not a Container error.
			else if(log == true)
				Debug.Log("PVUEError - The Item index " + index.Value + " in the Catalog is not a container!");
			
			Finish();
		}
	}
}
