/*
 * Builds one store entry from a catalog item ID and optional virtual- and real-currency price
 * arrays. It appends the entry, wrapped in a ScriptableObject, to a designer-held array for a
 * later admin request. Each key array is paired by index with its value array and turned into a
 * code-to-amount dictionary. The array variable is replaced by a copy one element longer; no
 * request is sent and the action finishes in the same frame.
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
	[Tooltip("Adds a Store Item to the list of Store Items array.")]
	public class PVUEActionsAdminAddStoreItemProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[Tooltip("The Store Item Array to Add to.")]
		[ArrayEditor(typeof(StoreItem), "", 0, 0, 65536)]
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmArray storeItems;
		[Tooltip("Unique identifier of the item as it exists in the catalog - note that this must exactly match the ItemId from the catalog.")]
		[RequiredField]
		public FsmString itemID;
		[Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Key (String) of Key-Value Pair.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray VirtualCurrency_Keys;
		[Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Value (Int) of Key-Value Pair.")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
		public FsmArray VirtualCurrency_Values;
		[Tooltip("Override prices for this item for specific currencies. Key (String) of Key-Value Pair in Dictionary.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray RealCurrency_Keys;
		[Tooltip("Override prices for this item for specific currencies. Value (Int) of Key-Value Pair in Dictionary.")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
		public FsmArray RealCurrency_Values;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
			
		public override void OnEnter()
		{
			PlayFab.AdminModels.StoreItem storeItem = new PlayFab.AdminModels.StoreItem ();

			storeItem.ItemId = (itemID.Value);

			// Both arrays must be non-empty for prices to be set. The value array's length drives
			// the loop and the key at the same index is read, so keys need at least as many
			// entries; surplus keys are dropped.
			if (((object[])VirtualCurrency_Keys.Values).Length > 0 && ((object[])VirtualCurrency_Values.Values).Length > 0) {

				// Array to List
				List<string> virtualCurrencyKeys = new List<string> ();
				List<int> virtualCurrencyValues = new List<int> ();

				for (int i = 0; i < ((object[])VirtualCurrency_Values.Values).Length; i++) {
					virtualCurrencyKeys.Add ((string)((object[])VirtualCurrency_Keys.Values) [i]);
					virtualCurrencyValues.Add ((int)((object[])VirtualCurrency_Values.Values) [i]);
				}

				// Example: keys ["A","B"] with values [50, 3] give {A:50, B:3}. A repeated key
				// makes Dictionary.Add throw ArgumentException, and a negative value makes
				// Convert.ToUInt32 throw OverflowException.
				Dictionary<string, uint> virtualCurrencyPrices = new Dictionary<string, uint> ();

				for (int i = 0; i < virtualCurrencyKeys.Count; i++) {
					virtualCurrencyPrices.Add (virtualCurrencyKeys [i], Convert.ToUInt32 (virtualCurrencyValues [i]));
				}

				storeItem.VirtualCurrencyPrices = (virtualCurrencyPrices);
			}

			if (RealCurrency_Keys.Length > 0 && ((object[])RealCurrency_Values.Values).Length > 0) {

				// Array to List
				List<string> virtualCurrencyKeys = new List<string> ();
				List<int> virtualCurrencyValues = new List<int> ();

				for (int i = 0; i < ((object[])RealCurrency_Values.Values).Length; i++) {

					virtualCurrencyKeys.Add ((string)((object[])RealCurrency_Keys.Values) [i]);
					virtualCurrencyValues.Add ((int)((object[])RealCurrency_Values.Values) [i]);
				}
					
				Dictionary<string, uint> virtualCurrencyPrices = new Dictionary<string, uint> ();

				// This loop runs over the key array's length, so only that many leading list
				// entries are used, key i paired with value i; the values array needs at least
				// that many entries.
				for (int i = 0; i < ((object[])RealCurrency_Keys.Values).Length; i++) {
					virtualCurrencyPrices.Add (virtualCurrencyKeys[i], Convert.ToUInt32 (virtualCurrencyValues [i]));
				}

				storeItem.RealCurrencyPrices = (virtualCurrencyPrices);
			}

			// Each run appends one more wrapper, with no check for an existing entry with the same
			// ItemId.
			List<StoreItem> tempStoreItemList = new List<StoreItem> (Array.ConvertAll(storeItems.Values, v => v as StoreItem));
			StoreItem tempSaveFile = ScriptableObject.CreateInstance<StoreItem> ();
			tempSaveFile.storeItem = (storeItem);
			tempStoreItemList.Add (tempSaveFile);
			storeItems.Values = tempStoreItemList.ToArray ();

			Finish();
		}
	}
}
