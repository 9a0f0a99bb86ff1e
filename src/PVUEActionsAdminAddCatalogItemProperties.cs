/*
 * Builds one catalog item model from the inspector values and appends it, wrapped in a
 * ScriptableObject, to a designer-held array for a later admin request; nothing is sent to the
 * service. Scalar fields are copied straight across, and each pair of currency arrays is zipped
 * into a code-to-amount dictionary. The optional consumable, container and bundle wrappers
 * contribute the models they hold. The array variable is replaced by a new array one element
 * longer, so each run of the state adds one entry and repeated runs add duplicates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Adds a Catalog Item to the list of Catalog Items array.")]
	public class PVUEActionsAdminAddCatalogItemProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("The Catalog Item Array to Add to.")]
		[ArrayEditor(typeof(CatalogItem), "", 0, 0, 65536)]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmArray catalogItems;
		[Tooltip("Unique identifier for this item.")]
		[RequiredField]
		public FsmString itemID;
		[Tooltip("Class to which the item belongs.")]
		public FsmString itemClass;
		[Tooltip("Catalog version for this item.")]
		public FsmString catalogVersion;
		[Tooltip("Unique identifier for this item.")]
		public FsmString displayName;
		[Tooltip("Class to which the item belongs.")]
		public FsmString description;
		[Tooltip("The virtual currencies being used.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray VirtualCurrency_Currencies;
		[Tooltip("The virtual currency values.")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
		public FsmArray VirtualCurrency_Amounts;
		[Tooltip("The real currencies being used.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray RealCurrency_Currencies;
		[Tooltip("The real currency values.")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
		public FsmArray RealCurrency_Amounts;
		[Tooltip("List of item tags.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray tags;
		[Tooltip("Game specific custom data.")]
		public FsmString customData;
		[Tooltip("Defines the consumable properties (number of uses, timeout) for the item.")]
		[ObjectType(typeof(CatalogItemConsumableInfo))]
		[UIHint (UIHint.Variable)]
		public FsmObject consumable;
		[Tooltip("Defines the container properties for the item - what items it contains, including random drop tables and virtual currencies, and what item (if any) is required to open it via the UnlockContainerItem API.")]
		[ObjectType(typeof(CatalogItemContainerInfo))]
		[UIHint (UIHint.Variable)]
		public FsmObject container;
		[Tooltip("Defines the bundle properties for the item - bundles are items which contain other items, including random drop tables and virtual currencies.")]
		[ObjectType(typeof(CatalogItemBundleInfo))]
		[UIHint (UIHint.Variable)]
		public FsmObject bundle;
		[Tooltip("If true, then an item instance of this type can be used to grant a character to a user.")]
		public FsmBool canBecomeCharacter;
		[Tooltip("If true, then only one item instance of this type will exist and its remaininguses will be incremented instead. RemainingUses will cap out at Int32.Max (2,147,483,647). All subsequent increases will be discarded.")]
		public FsmBool isStackable;
		[Tooltip("If true, then an item instance of this type can be traded between players using the trading APIs.")]
		public FsmBool isTradable;
		[Tooltip("URL to the item image. For Facebook purchase to display the image on the item purchase page, this must be set to an HTTP URL.")]
		public FsmString itemUrl;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
			
		public override void OnEnter()
		{
			// The local is the backend model type; the bare name CatalogItem used further down is
			// the wrapper from the imported namespace, which holds this model in its catalogItem
			// field.
			PlayFab.AdminModels.CatalogItem catalogItem = new PlayFab.AdminModels.CatalogItem ();

			catalogItem.ItemId = (itemID.Value);
			catalogItem.ItemClass = (itemClass.Value);
			catalogItem.CatalogVersion = (catalogVersion.Value);
			catalogItem.DisplayName = (displayName.Value);
			catalogItem.Description = (description.Value);
			catalogItem.CustomData = (customData.Value);

			// Both arrays must be non-empty or VirtualCurrencyPrices stays unset. The loop is
			// driven by the amounts' length and reads the currency at the same index, so the
			// currency array needs at least as many entries; extra currencies are ignored.
			if (((object[])VirtualCurrency_Currencies.Values).Length > 0 && ((object[])VirtualCurrency_Amounts.Values).Length > 0) {

				// Array to List
				List<string> virtualCurrencyKeys = new List<string> ();
				List<int> virtualCurrencyValues = new List<int> ();

				for (int i = 0; i < ((object[])VirtualCurrency_Amounts.Values).Length; i++) {
					virtualCurrencyKeys.Add ((string)((object[])VirtualCurrency_Currencies.Values) [i]);
					virtualCurrencyValues.Add ((int)((object[])VirtualCurrency_Amounts.Values) [i]);
				}

				// Example: currencies ["A","B"] with amounts [100, 5] give {A:100, B:5}. A
				// repeated code makes Dictionary.Add throw ArgumentException, and a negative
				// amount makes Convert.ToUInt32 throw OverflowException.
				Dictionary<string, uint> virtualCurrencyPrices = new Dictionary<string, uint> ();

				for (int i = 0; i < virtualCurrencyKeys.Count; i++) {
					virtualCurrencyPrices.Add (virtualCurrencyKeys [i], Convert.ToUInt32 (virtualCurrencyValues [i]));
				}

				catalogItem.VirtualCurrencyPrices = (virtualCurrencyPrices);
			}

			// Same pairing for real-money prices, but here the dictionary loop runs over the
			// shorter of the two arrays and reads the amount at the same index, so extra codes or
			// amounts are ignored.
			if (((object[])RealCurrency_Currencies.Values).Length > 0 && ((object[])RealCurrency_Amounts.Values).Length > 0) {

				// Array to List
				List<string> virtualCurrencyKeys = new List<string> (Array.ConvertAll(RealCurrency_Currencies.Values, v => v as string));
				List<int> virtualCurrencyValues = new List<int> ();

				for (int i = 0; i < ((object[])RealCurrency_Amounts.Values).Length; i++) {
					virtualCurrencyValues.Add ((int)((object[])RealCurrency_Amounts.Values) [i]);
				}

				Dictionary<string, uint> virtualCurrencyPrices = new Dictionary<string, uint> ();

				for (int i = 0; i < Math.Min (virtualCurrencyKeys.Count, virtualCurrencyValues.Count); i++) {
					virtualCurrencyPrices.Add (virtualCurrencyKeys[i], Convert.ToUInt32 (virtualCurrencyValues [i]));
				}
				catalogItem.RealCurrencyPrices = (virtualCurrencyPrices);
			}

			// Tags stay null when the array is empty rather than becoming an empty list.
			if(((object[])tags.Values).Length > 0){
				catalogItem.Tags = new List<string>(Array.ConvertAll(tags.Values, v => v as string));
			}

			// Each optional part is filled only when a wrapper object is assigned, and what is
			// stored is the model held inside that wrapper, not the wrapper itself.
			if(consumable.Value != null){
				CatalogItemConsumableInfo catalogItemConsumableInfoAdmin = consumable.Value as CatalogItemConsumableInfo;
				catalogItem.Consumable = catalogItemConsumableInfoAdmin.catalogItemConsumableInfo;
			}

			if(container.Value != null){
				CatalogItemContainerInfo catalogItemContainerInfoAdmin = container.Value as CatalogItemContainerInfo;
				catalogItem.Container = catalogItemContainerInfoAdmin.catalogItemContainerInfo;
			}

			if(bundle.Value != null){
				CatalogItemBundleInfo catalogItemBundleInfoAdmin = bundle.Value as CatalogItemBundleInfo;
				catalogItem.Bundle = catalogItemBundleInfoAdmin.catalogItemBundleInfo;
			}

			// The booleans and the image URL are always copied, so an FsmBool left at its default
			// gives false here.
			catalogItem.CanBecomeCharacter = (canBecomeCharacter.Value);
			catalogItem.IsStackable = (isStackable.Value);
			catalogItem.IsTradable = (isTradable.Value);
			catalogItem.ItemImageUrl = (itemUrl.Value);

			// Copies the current elements as wrapper instances, appends a new wrapper around the
			// built model and writes the grown array back; nothing checks for an existing entry
			// with the same ItemId.
			List<CatalogItem> tempCatalogItemList = new List<CatalogItem> (Array.ConvertAll(catalogItems.Values, v => v as CatalogItem));
			// CreateInstance is used because the wrapper is a ScriptableObject, which Unity
			// expects to be created this way rather than with new.
			CatalogItem tempSaveFile = ScriptableObject.CreateInstance<CatalogItem> ();
			tempSaveFile.catalogItem = catalogItem;
			tempCatalogItemList.Add (tempSaveFile);
			catalogItems.Values = tempCatalogItemList.ToArray ();

			// Finishes in the same frame, since the work is local and no request is made.
			Finish();
		}
	}
}
