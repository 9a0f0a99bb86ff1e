/*
 * Reads one element of a catalog array variable, unwraps the PlayFab catalog item it holds, and
 * copies that item's bundle contents into four PlayMaker array outputs. The outputs are the
 * bundled item IDs, the result-table IDs, and the virtual-currency codes with their amounts as two
 * parallel arrays. All work happens synchronously in OnEnter, which finishes the action straight
 * away, and no request is sent to PlayFab.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Item Catalog Bundle properties using given index.")]
	public class PVUEActionsClientGetBundlesFromCatalogItemsIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[Tooltip("Which catalog is being requested?")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.CatalogItem))]
		[UIHint (UIHint.Variable)]
		public FsmArray catalog;

		[Tooltip("The index of the item requested from the Catalog.")]
		public FsmInt index;

		[ActionSection("Response Properties")]

		[ArrayEditor(VariableType.String)]
		[Tooltip("Unique ItemId values for all items which will be added to the player inventory when the bundle is added. (Read Only)")]
		public FsmArray bundleItems;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Unique TableId values for all RandomResultTable objects which are part of the bundle (random tables will be resolved and add the relevant items to the player inventory when the bundle is added). (Read Only)")]
		public FsmArray bundleResultsTable;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Key (String) of Key-Value Pair in Dictionary. (Read Only)")]
		public FsmArray BundleVirtualCurrency_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Value (Int) of Key-Value Pair in Dictionary. (Read Only)")]
		public FsmArray BundleVirtualCurrency_Values;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;
		
		public override void OnEnter()
		{
			// index must be within catalog's length or the indexer throws. An element that is not
			// a WeltaLin CatalogItem makes c null, and the next line throws.
			var c = catalog.Values[index.Value] as WeltaLin.ClientModels.CatalogItem;

			PlayFab.ClientModels.CatalogItem catalogItem = c.catalogItem;

			// When the item has no bundle, all four outputs are set to empty arrays.
			if (catalogItem.Bundle != null) {
				// A null BundledItems gives an empty output rather than a null one, so inside this
				// branch the downstream array actions get an array in every case.
				List<string> bundleNames = catalogItem.Bundle.BundledItems == null ? new List<string> () : new List<string> (catalogItem.Bundle.BundledItems);
				List<string> bundleResults = catalogItem.Bundle.BundledResultTables == null ? new List<string> () : new List<string> (catalogItem.Bundle.BundledResultTables);
				// Keys and Values of one dictionary enumerate in matching order, which is what
				// lets these two lists serve as parallel arrays; a null dictionary gives two empty
				// lists.
				List<string> resourcesCurrency = catalogItem.Bundle.BundledVirtualCurrencies == null ? new List<string> () : new List<string>(catalogItem.Bundle.BundledVirtualCurrencies.Keys);
				List<uint> resourceValuesCurrency = catalogItem.Bundle.BundledVirtualCurrencies == null ? new List<uint> () : new List<uint> (catalogItem.Bundle.BundledVirtualCurrencies.Values);

				bundleItems.Values = bundleNames.ToArray ();
				bundleResultsTable.Values = bundleResults.ToArray ();
				BundleVirtualCurrency_Keys.Values = resourcesCurrency.ToArray ();
				// The uint amounts are stored as int for the Int array variable; an amount above
				// int.MaxValue (2147483647), e.g. 3000000000, makes Convert.ToInt32 throw
				// OverflowException.
				BundleVirtualCurrency_Values.Values = new object[resourceValuesCurrency.Count];

				for (int i = 0; i < resourceValuesCurrency.Count; i++) {
					BundleVirtualCurrency_Values.Values[i] = System.Convert.ToInt32 (resourceValuesCurrency [i]);
				}
			} else {
				bundleItems.Values = new object[0];
				bundleResultsTable.Values = new object[0];
				BundleVirtualCurrency_Keys.Values = new object[0];
				BundleVirtualCurrency_Values.Values = new object[0];
			}

			// Finish is reached from both branches, so the action completes in the same frame it
			// enters.
			Finish ();
		}
	}
}
