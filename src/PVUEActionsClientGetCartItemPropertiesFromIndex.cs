/*
 * Picks one CartItem wrapper out of contents by index and copies its wrapped item's string fields
 * into the output variables. Each of the item's three currency dictionaries is split into a
 * parallel key array and value array. The uint amounts are converted to boxed ints so they fit the
 * Int-typed arrays. The selected wrapper is also written to storeCartItem, and the action calls
 * Finish inside OnEnter, so all outputs are set in the same frame the state is entered.
 */
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Retrieves the Cart Item properties using given index.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Cart Item properties using given index.")]
    public class PVUEActionsClientGetCartItemPropertiesFromIndex : FsmStateAction
    {
        // Add Action Properties
        [ActionSection("Request Properties")]

        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of items to purchase.")]
        [ArrayEditor(typeof(CartItem))]
        public FsmArray contents;

        [Tooltip("The index of the item requested from the Cart Items.")]
        public FsmInt index;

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


        [Tooltip("Cost of the catalog item for each applicable virtual currency. Key (String) in Key-Value pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrencyPrices_Keys;

        [Tooltip("Cost of the catalog item for each applicable virtual currency. Value (Int) in Key-Value pair. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrencyPrices_Values;


        [Tooltip("Cost of the catalog item for each applicable real world currency. Key (String) in Key-Value pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray RealCurrencyPrices_Keys;

        [Tooltip("Cost of the catalog item for each applicable real world currency. Value (Int) in Key-Value pair. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray RealCurrencyPrices_Values;



        [Tooltip("Amount of each applicable virtual currency which will be received as a result of purchasing this catalog item. Key (String) in Key-Value pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VCAmounts_Keys;

        [Tooltip("Amount of each applicable virtual currency which will be received as a result of purchasing this catalog item. Value (Int) in Key-Value pair. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray VCAmounts_Values;


        [Tooltip("Store the current Cart Item Info.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(CartItem))]
        public FsmObject storeCartItem;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            // index.Value must lie between 0 and the array length minus one, or the indexer
            // throws. An element that is not a CartItem becomes null through the as cast, and the
            // next line then throws.
            var data = contents.Values[index.Value] as CartItem;
            var props = data.cartItem;

            itemID.Value = props.ItemId;
            itemClass.Value = props.ItemClass;
            itemInstanceID.Value = props.ItemInstanceId;
            displayName.Value = props.DisplayName;
            description.Value = props.Description;


            //VirtualCurrencyPrices
            var VirtualCurrencyPricesKeys = new List<string>(props.VirtualCurrencyPrices.Keys);
            // VirtualCurrencyPrices is read with no null check, so the item must carry it. Keys
            // and Values of one Dictionary enumerate in matching order, which is what lets index i
            // of the key array pair with index i of the value array.
            var VirtualCurrencyPricesValues = new List<uint>(props.VirtualCurrencyPrices.Values);

            VirtualCurrencyPrices_Keys.Values = VirtualCurrencyPricesKeys.ToArray();
            // The value array is built as object[] and filled element by element because an
            // Int-typed FsmArray holds boxed int, not uint.
            VirtualCurrencyPrices_Values.Values = new object[VirtualCurrencyPricesValues.Count];

            for (int i = 0; i < VirtualCurrencyPricesValues.Count; i++)
            {
                // Convert.ToInt32 on a uint is exact up to int.MaxValue (2147483647): a price of
                // 250 becomes 250, while 3000000000 throws OverflowException.
                VirtualCurrencyPrices_Values.Values[i] = Convert.ToInt32(VirtualCurrencyPricesValues[i]);
            }


            //RealCurrencyPrices
            var RealCurrencyPricesKeys = props.RealCurrencyPrices != null ? new List<string>(props.RealCurrencyPrices.Keys) : new List<string>();
            // A null RealCurrencyPrices yields two empty lists, so both output arrays are reset to
            // length zero rather than keeping values from an earlier item.
            var RealCurrencyPricesValues = props.RealCurrencyPrices != null ? new List<uint>(props.RealCurrencyPrices.Values) : new List<uint>();

            RealCurrencyPrices_Keys.Values = RealCurrencyPricesKeys.ToArray();
            RealCurrencyPrices_Values.Values = new object[RealCurrencyPricesValues.Count];

            for (int i = 0; i < RealCurrencyPricesValues.Count; i++)
            {
                // Same uint-to-int narrowing as the virtual currency prices, with the same
                // overflow limit.
                RealCurrencyPrices_Values.Values[i] = Convert.ToInt32(RealCurrencyPricesValues[i]);
            }


            //VCAmount
            var VCAmountKeys = props.VCAmount != null ? new List<string>(props.VCAmount.Keys) : new List<string>();
            // VCAmount follows the same null rule: when it is missing, VCAmounts_Keys and
            // VCAmounts_Values both become empty arrays.
            var VCAmountValues = props.VCAmount != null ? new List<uint>(props.VCAmount.Values) : new List<uint>();

            VCAmounts_Keys.Values = VCAmountKeys.ToArray();
            VCAmounts_Values.Values = new object[VCAmountValues.Count];

            for (int i = 0; i < VCAmountValues.Count; i++)
            {
                VCAmounts_Values.Values[i] = Convert.ToInt32(VCAmountValues[i]);
            }

            // The wrapper taken from contents is stored, not the inner props, so later actions can
            // read it as a CartItem again.
            storeCartItem.Value = data;


            // Finish is called after every output is written, so the state ends immediately with
            // no waiting.
            Finish();
        }
    }
}
