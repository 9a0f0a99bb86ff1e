/*
 * Unwraps a PlayFab cart item from an object variable and copies its identifiers, names and three
 * currency dictionaries into PlayMaker outputs. Each dictionary is split into a string array of
 * currency codes and an int array of amounts with matching indices. Everything runs synchronously
 * in OnEnter, which then finishes, and no request is sent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves all the Response Properties from the provided Cart Item.")]
	public class PVUEActionsClientGetCartItemProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[ObjectType(typeof (WeltaLin.ClientModels.CartItem))]
		[UIHint (UIHint.Variable)]
		[Tooltip("Item in the cart.")]
		public FsmObject cartItem;

		[ActionSection("Response Properties")]

		[Tooltip("Unique identifier for the catalog item. (Read Only)")]
		public FsmString itemID;

		[Tooltip("Class name to which catalog item belongs. (Read Only)")]
		public FsmString itemClass;

		[Tooltip("Unique instance identifier for this catalog item. (Read Only)")]
		public FsmString itemInstanceID;

		[Tooltip("Display name for the catalog item. (Read Only)")]
		public FsmString displayName;

		[Tooltip("Description of the catalog item. (Read Only)")]
		public FsmString description;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Cost of the catalog item for each applicable virtual currency. Key (String) in Key-Value pair. (Read Only)")]
		public FsmArray VirtualCurrencyPrices_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip("Cost of the catalog item for each applicable virtual currency. Value (Int) in Key-Value pair. (Read Only)")]
		public FsmArray VirtualCurrencyPrices_Values;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Cost of the catalog item for each applicable real world currency. Key (String) in Key-Value pair. (Read Only)")]
		public FsmArray RealCurrencyPrices_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip("Cost of the catalog item for each applicable real world currency. Value (Int) in Key-Value pair. (Read Only)")]
		public FsmArray RealCurrencyPrices_Values;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Amount of each applicable virtual currency which will be received as a result of purchasing this catalog item. Key (String) in Key-Value pair. (Read Only)")]
		public FsmArray VCAmounts_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip("Amount of each applicable virtual currency which will be received as a result of purchasing this catalog item. Value (Int) in Key-Value pair. (Read Only)")]
		public FsmArray VCAmounts_Values;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip ("Gets the error string fired.")]
		public FsmString error;

		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// cartItem must hold a WeltaLin CartItem. Any other object makes c null, and the
			// following dereference throws.
			var c = cartItem.Value as WeltaLin.ClientModels.CartItem;
			PlayFab.ClientModels.CartItem cI = c.cartItem;

			// The five strings are copied across directly, with no defaulting or trimming.
			itemID.Value = cI.ItemId;
			itemClass.Value = cI.ItemClass;
			itemInstanceID.Value = cI.ItemInstanceId;
			displayName.Value = cI.DisplayName;
			description.Value = cI.Description;

			// VirtualCurrencyPrices must be non-null, since it is read without a check. A null
			// RealCurrencyPrices or VCAmount is read as empty.
			// Keys and Values come from the same dictionary, so index i pairs a currency code with
			// its amount.
			List<string> virtualCurrencyPriceKey = new List<string> (cI.VirtualCurrencyPrices.Keys);
			List<uint> virtualCurrencyPriceValue = new List<uint> (cI.VirtualCurrencyPrices.Values);

			VirtualCurrencyPrices_Keys.Values = virtualCurrencyPriceKey.ToArray ();
			// The Values array is sized first and filled by index, because a List<uint> cannot be
			// stored as object[] directly; each amount is converted to int, and one above
			// int.MaxValue, e.g. 4294967295, throws OverflowException and stops the action before
			// Finish.
			VirtualCurrencyPrices_Values.Values = new object[virtualCurrencyPriceValue.Count];
			for (int i = 0; i < virtualCurrencyPriceValue.Count; i++) {
				VirtualCurrencyPrices_Values.Values[i] = System.Convert.ToInt32(virtualCurrencyPriceValue[i]);
			}

			// The ?? fallback builds a separate empty dictionary on each of these two lines. E.g.
			// RealCurrencyPrices holding one entry with amount 199 gives a Keys array of length 1
			// and a Values array of [199].
			List<string> realCurrencyPriceKey = new List<string> ((cI.RealCurrencyPrices ?? new Dictionary<string, uint> ()).Keys);
			List<uint> realCurrencyPriceValue = new List<uint> ((cI.RealCurrencyPrices ?? new Dictionary<string, uint> ()).Values);

			RealCurrencyPrices_Keys.Values = realCurrencyPriceKey.ToArray ();
			RealCurrencyPrices_Values.Values = new object[realCurrencyPriceValue.Count];
			for (int i = 0; i < realCurrencyPriceValue.Count; i++) {
				RealCurrencyPrices_Values.Values[i] = System.Convert.ToInt32(realCurrencyPriceValue[i]);
			}

			// Same split for the amounts the purchase grants; order within each array follows the
			// dictionary's enumeration, not any sort.
			List<string> vcAmountKey = new List<string> ((cI.VCAmount ?? new Dictionary<string, uint> ()).Keys);
			List<uint> vcAmountValue = new List<uint> ((cI.VCAmount ?? new Dictionary<string, uint> ()).Values);

			VCAmounts_Keys.Values = vcAmountKey.ToArray ();
			VCAmounts_Values.Values = new object[vcAmountValue.Count];
			for (int i = 0; i < vcAmountValue.Count; i++) {
				VCAmounts_Values.Values[i] = System.Convert.ToInt32(vcAmountValue[i]);
			}

			// Reached only when every conversion above succeeded; an exception earlier leaves the
			// action unfinished.
			Finish ();
		}
	}
}
