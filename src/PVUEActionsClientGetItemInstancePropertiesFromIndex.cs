/*
 * Reads one entry from a PlayMaker array of wrapped inventory items at a chosen index, unwraps the
 * PlayFab ItemInstance inside it and copies its catalog fields into separate FSM variables. All
 * the work happens synchronously in OnEnter, which then finishes the action at once. Optional
 * fields are written only when the source holds them, so the target variables otherwise keep
 * whatever they held before. The wrapper object itself is also stored for later actions.
 */
using UnityEngine;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the item items using the given index.")]
    public class PVUEActionsClientGetItemInstancePropertiesFromIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [UIHint(UIHint.Variable)]
        [Tooltip("Array of item items in the user's current item.")]
        [ArrayEditor(typeof(WeltaLin.ClientModels.ItemInstance), "", 0, 0, 65536)]
        public FsmArray itemInstance;

        /// <summary>
        /// Zero-based position into itemInstance; it must lie between 0 and the array length minus
        /// one.
        /// </summary>
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties - Inventory Item Instances")]
        [Tooltip("Unique identifier for the item item, as defined in the catalog. (Read Only)")]
        public FsmString itemID;

        [Tooltip("Unique item identifier for this specific instance of the item. (Read Only)")]
        public FsmString itemInstanceID;

        [Tooltip("Class name for the item item, as defined in the catalog. (Read Only)")]
        public FsmString itemClass;

        [Tooltip("Timestamp for when this instance was purchased. (Read Only)")]
        public FsmString purchaseDate;

        [Tooltip("Timestamp for when this instance will expire. (Read Only)")]
        public FsmString expirationDate;

        [Tooltip("Total number of remaining uses, if this is a consumable item. (Read Only)")]
        public FsmInt remainingUses;

        [Tooltip("The number of uses that were added or removed to this item in this call. (Read Only)")]
        public FsmInt usesIncrementedBy;

        [Tooltip("Game specific comment associated with this instance when it was added to the user item. (Read Only)")]
        public FsmString annotation;

        [Tooltip("Catalog version for the item item, when this instance was created. (Read Only)")]
        public FsmString catalogVersion;

        [Tooltip("Unique identifier for the parent item item, as defined in the catalog, for object which were added from a bundle or container. (Read Only)")]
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

        [Tooltip("A set of custom key pairs on the item item. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray customDataKeys;

        [Tooltip("A set of custom value pairs on the item item. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray customDataValues;

        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Item Instance Info.")]
        [ObjectType(typeof(WeltaLin.ClientModels.ItemInstance))]
        public FsmObject storeItemInstance;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The cast uses as, so an element of any other type gives null rather than a cast
            // exception, and the wrapper's itemInstance field is then read on the next line.
            WeltaLin.ClientModels.ItemInstance item = itemInstance.Values[index.Value] as WeltaLin.ClientModels.ItemInstance;

            PlayFab.ClientModels.ItemInstance i = item.itemInstance;

            itemID.Value = i.ItemId;
            itemInstanceID.Value = i.ItemInstanceId;
            itemClass.Value = i.ItemClass;
            // Timestamps become text through ToString, so their format follows the current culture
            // rather than a fixed pattern.
            purchaseDate.Value = i.PurchaseDate.ToString();
            expirationDate.Value = i.Expiration.ToString();
            // Only a present count is written; with none, remainingUses keeps its earlier value.
            // The value round-trips through text, for example 5 becomes "5" and then 5 again.
            if (i.RemainingUses != null)
            {
                remainingUses.Value = int.Parse(i.RemainingUses.ToString());
            }               
            if (i.UsesIncrementedBy != null)
            {
                usesIncrementedBy.Value = int.Parse(i.UsesIncrementedBy.ToString());
            }               
            annotation.Value = i.Annotation;
            catalogVersion.Value = i.CatalogVersion;
            bundleParent.Value = i.BundleParent;
            displayName.Value = i.DisplayName;
            unitCurrency.Value = i.UnitCurrency;
            // The price reaches an int through its string form, so it must fit in an int; text
            // above 2147483647 makes int.Parse throw and stops the action before the remaining
            // assignments.
            unitPrice.Value = int.Parse(i.UnitPrice.ToString());
            
            if (i.BundleContents != null)
            {
                // ToArray copies the list, so later changes to the PlayFab list do not reach the
                // FSM array; with no contents, the array is left untouched.
                bundleContents.stringValues = i.BundleContents.ToArray();
            }

            if (i.CustomData != null)
            {
                // Keys and values are both taken from this one unmodified copy, so position n in
                // customDataKeys pairs with position n in customDataValues. For example,
                // {"color":"red","size":"L"} gives keys color, size and values red, L in matching
                // order.
                Dictionary<string, string> dataValues = new Dictionary<string, string>(i.CustomData);

                Dictionary<string, string>.KeyCollection keyColl = dataValues.Keys;
                var keyList = new List<string>(keyColl);
                customDataKeys.Values = keyList.ToArray();

                Dictionary<string, string>.ValueCollection valueColl = dataValues.Values;
                var valueList = new List<string>(valueColl);
                customDataValues.Values = valueList.ToArray();
            }

            // The wrapper is stored rather than the inner PlayFab instance, so later actions
            // receive the same type that the array holds.
            storeItemInstance.Value = item;


            // There is no asynchronous request here, so the state can move on as soon as the
            // variables are filled.
            Finish();
        }

    }

}
