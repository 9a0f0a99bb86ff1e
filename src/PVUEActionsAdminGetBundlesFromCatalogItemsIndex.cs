/*
 * Reads the bundle part of one catalog item wrapper, picked by index, and spreads it over four
 * array variables. These are the bundled item IDs, the bundled drop-table IDs, and the currency
 * codes and amounts as two parallel arrays. Only local data is read, and the action finishes in
 * the same frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Item Catalog Bundle propertiesusing given index.")]
	public class PVUEActionsAdminGetBundlesFromCatalogItemsIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("Which catalog is being requested?")]
		[ArrayEditor(typeof(CatalogItem), "", 0, 0, 65536)]
		[UIHint(UIHint.Variable)]
		public FsmArray catalogs;
		[Tooltip("The index of the item requested from the Catalog.")]
		public FsmInt index;

		[ActionSection("Response Properties")]
		[Tooltip("Unique ItemId values for all items which will be added to the player inventory when the bundle is added. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray bundleItems;
		[Tooltip("Unique TableId values for all RandomResultTable objects which are part of the bundle (random tables will be resolved and add the relevant items to the player inventory when the bundle is added). (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray bundleResultsTable;
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray BundleVirtualCurrency_Keys;
		[Tooltip("Virtual currency types and balances which will be added to the player inventory when the bundle is added. Value of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
		public FsmArray BundleVirtualCurrency_Values;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		public override void OnEnter()
		{
			// No range check: an index outside the array throws IndexOutOfRangeException.
			CatalogItem catalogItem = (((object[])catalogs.Values)[index.Value] as CatalogItem);
			PlayFab.AdminModels.CatalogItem catalogItemAdmin = catalogItem.catalogItem;

			// When the item has no bundle, the four output arrays are set to empty arrays.
			if (catalogItemAdmin.Bundle != null) {
				List<string> tempItems = catalogItemAdmin.Bundle.BundledItems;
				List<string> tempResults = catalogItemAdmin.Bundle.BundledResultTables;
				// A dictionary's Keys and Values enumerate in matching order, so index i in both
				// lists belongs to the same pair.
				List<string> virtualCurrencyKeys = catalogItemAdmin.Bundle.BundledVirtualCurrencies == null ? new List<string> () : new List<string> (catalogItemAdmin.Bundle.BundledVirtualCurrencies.Keys);
				List<uint> virtualCurrencyValues = catalogItemAdmin.Bundle.BundledVirtualCurrencies == null ? new List<uint> () : new List<uint> (catalogItemAdmin.Bundle.BundledVirtualCurrencies.Values);

				bundleItems.Values = tempItems != null ? tempItems.ToArray () : new string[0];
				bundleResultsTable.Values = tempResults != null ? tempResults.ToArray () : new string[0];
				BundleVirtualCurrency_Keys.Values = virtualCurrencyKeys.ToArray ();
				// Amounts are uint in the model but the output is an Int array, so each is boxed
				// as an int; a value above Int32.MaxValue makes Convert.ToInt32 throw
				// OverflowException. Example: {A:250} gives keys ["A"] and values [250].
				BundleVirtualCurrency_Values.Values = new object[virtualCurrencyValues.Count];

				for (int i = 0; i < virtualCurrencyValues.Count; i++) {
					((object[])BundleVirtualCurrency_Values.Values)[i] = Convert.ToInt32 (virtualCurrencyValues [i]);
				}
			} else {
				bundleItems.Values = new object[0];
				bundleResultsTable.Values = new object[0];
				BundleVirtualCurrency_Keys.Values = new object[0];
				BundleVirtualCurrency_Values.Values = new object[0];
			}
			
			Finish();
		}
	}
}
