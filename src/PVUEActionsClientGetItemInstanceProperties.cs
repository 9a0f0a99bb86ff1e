/*
 * Unwraps the ItemInstance held in itemInstance and copies its fields into output variables. Dates
 * are stored as text, and the numeric fields are converted to int by parsing their string form.
 * Optional parts (remaining uses, uses increment, bundle contents, custom data) are copied only
 * when present. When one of them is absent, its output keeps the value it had before, so a reused
 * state may show data from an earlier item. The action finishes inside OnEnter.
 */
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Retrieves all the Response Properties from the provided Item Instance.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves all the Response Properties from the provided Item Instance.")]
    public class PVUEActionsClientGetItemInstanceProperties : FsmStateAction
    {
        // Add Action Properties
        [ActionSection("Request Properties")]

        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("Inventory item in the user's current inventory.")]
        [ObjectType(typeof(ItemInstance))]
        public FsmObject itemInstance;

        [ActionSection("Response Properties")]

        [Tooltip("Unique identifier for the inventory item, as defined in the catalog. (Read Only)")]
        public FsmString itemID;

        [Tooltip("Unique item identifier for this specific instance of the item. (Read Only)")]
        public FsmString itemInstanceID;

        [Tooltip("Class name for the inventory item, as defined in the catalog. (Read Only)")]
        public FsmString itemClass;

        [Tooltip("Timestamp for when this instance was purchased. (Read Only)")]
        public FsmString purchaseDate;

        [Tooltip("Timestamp for when this instance will expire. (Read Only)")]
        public FsmString expirationDate;

        [Tooltip("Total number of remaining uses, if this is a consumable item. (Read Only)")]
        public FsmInt remainingUses;

        [Tooltip("The number of uses that were added or removed to this item in this call. (Read Only)")]
        public FsmInt usesIncrementedBy;

        [Tooltip("Game specific comment associated with this instance when it was added to the user inventory. (Read Only)")]
        public FsmString annotation;

        [Tooltip("Catalog version for the inventory item, when this instance was created. (Read Only)")]
        public FsmString catalogVersion;

        [Tooltip("Unique identifier for the parent inventory item, as defined in the catalog, for object which were added from a bundle or container. (Read Only)")]
        public FsmString bundleParent;

        [Tooltip("CatalogItem DisplayName at the time this item was purchased. (Read Only)")]
        public FsmString displayName;

        [Tooltip("Currency type for the cost of the catalog item. (Read Only)")]
        public FsmString unitCurrency;

        [Tooltip("Cost of the catalog item in the given currency. (Read Only)")]
        public FsmInt unitPrice;


        [Tooltip("Array of unique items that were awarded when this catalog item was purchased. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray bundleContents;


        [Tooltip("A set of custom key pairs on the inventory item. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray customDataKeys;
        [Tooltip("A set of custom value pairs on the inventory item. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray customDataValues;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            // itemInstance must hold an ItemInstance. Anything else becomes null through the as
            // cast and throws on the next line.
            var data = itemInstance.Value as ItemInstance;
            var props = data.itemInstance;

            itemID.Value = props.ItemId;
            itemInstanceID.Value = props.ItemInstanceId;
            itemClass.Value = props.ItemClass;
            // Both dates are converted with ToString, so the output text uses that type's default
            // format rather than a fixed one.
            purchaseDate.Value = props.PurchaseDate.ToString();
            expirationDate.Value = props.Expiration.ToString();
            // The count goes through its string form and int.Parse: 5 becomes "5" and then 5. A
            // value beyond int.MaxValue makes int.Parse throw OverflowException. When the count is
            // null, remainingUses is left as it was.
            if (props.RemainingUses != null)
                remainingUses.Value = int.Parse(props.RemainingUses.ToString());
            // Same rule as remaining uses: a null increment leaves usesIncrementedBy unchanged.
            if (props.UsesIncrementedBy != null)
                usesIncrementedBy.Value = int.Parse(props.UsesIncrementedBy.ToString());
            annotation.Value = props.Annotation;
            catalogVersion.Value = props.CatalogVersion;
            bundleParent.Value = props.BundleParent;
            displayName.Value = props.DisplayName;
            unitCurrency.Value = props.UnitCurrency;
            // UnitPrice is parsed without a null check. A price above int.MaxValue makes int.Parse
            // throw OverflowException.
            unitPrice.Value = int.Parse(props.UnitPrice.ToString());

            if (props.BundleContents != null)
                bundleContents.stringValues = props.BundleContents.ToArray();

            if (props.CustomData != null)
            {
                // CustomData is copied into a new dictionary before its keys and values are read.
                // Keys and Values of that one dictionary enumerate in matching order, so
                // customDataKeys[i] pairs with customDataValues[i].
                Dictionary<string, string> CustomData = new Dictionary<string, string>(props.CustomData);

                Dictionary<string, string>.KeyCollection keys = CustomData.Keys;

                List<string> keyList = new List<string>(keys);
                customDataKeys.Values = keyList.ToArray();

                Dictionary<string, string>.ValueCollection values = CustomData.Values;

                List<string> valueList = new List<string>(values);
                customDataValues.Values = valueList.ToArray();
            }


            // Finish is called after all copying, so the state completes in the frame it was
            // entered.
            Finish();
        }
    }
}
