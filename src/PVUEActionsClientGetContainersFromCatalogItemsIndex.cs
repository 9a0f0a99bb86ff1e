/*
 * Picks one CatalogItem wrapper from catalog by index and, when its wrapped item has a Container,
 * copies the container's key item id, item id list, result table id list and virtual currency
 * contents into outputs. Currency contents are split into parallel key and value arrays, with each
 * uint amount converted to a boxed int. When Container or one of its collections is null, the
 * matching outputs are left unchanged and no event is sent. If log is on, a console message is
 * written for a missing container or missing currency contents. Finish is reached on every path.
 */
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Retrieves the Item Catalog Container properties using given index.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Item Catalog Container properties using given index.")]
    public class PVUEActionsClientGetContainersFromCatalogItemsIndex : FsmStateAction
    {
        // Add Action Properties
        [ActionSection("Request Properties")]

        [Tooltip("Which catalog is being requested?")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(CatalogItem))]
        public FsmArray catalog;

        [Tooltip("The index of the item requested from the Catalog.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("ItemId for the catalog item used to unlock the container, if any (if not specified, a call to UnlockContainerItem will open the container, adding the contents to the player inventory and currency balances). (Read Only)")]
        public FsmString keyItemId;

        [Tooltip("Unique ItemId values for all items which will be added to the player inventory, once the container has been unlocked. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray itemContents;

        [Tooltip("Unique TableId values for all RandomResultTable objects which are part of the container (once unlocked, random tables will be resolved and add the relevant items to the player inventory). (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray resultTableContents;


        [Tooltip("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Key of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrencyContents_Keys;

        [Tooltip("Virtual currency types and balances which will be added to the player inventory when the container is unlocked. Value of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrencyContents_Values;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;


        public override void OnEnter()
        {
            // The index is not range-checked: a value outside the catalog's bounds throws, and a
            // non-CatalogItem element turns into null and fails on the next line.
            var data = catalog.Values[index.Value] as CatalogItem;
            var props = data.catalogItem;

            if (props.Container != null) {

                // KeyItemId is copied as is, including null when the container needs no key.
                keyItemId.Value = props.Container.KeyItemId;

                var containerItemContents = props.Container.ItemContents;
                var containerResultTableContents = props.Container.ResultTableContents;

                // Only the currency outputs depend on this check. The item and result-table arrays
                // below are handled separately, so they are still filled when currency contents
                // are absent.
                if (props.Container.VirtualCurrencyContents != null) {

                    var VirtualCurrencyContentsKeys = new List<string>(props.Container.VirtualCurrencyContents.Keys);
                    var VirtualCurrencyContentsValues = new List<uint>(props.Container.VirtualCurrencyContents.Values);

                    // Keys and Values of the same dictionary enumerate in matching order, so
                    // VirtualCurrencyContents_Keys[i] names the currency whose amount sits at
                    // VirtualCurrencyContents_Values[i].
                    VirtualCurrencyContents_Keys.Values = VirtualCurrencyContentsKeys.ToArray();
                    VirtualCurrencyContents_Values.Values = new object[VirtualCurrencyContentsValues.Count];

                    for (int i = 0; i < VirtualCurrencyContentsValues.Count; i++)
                    {
                        // A uint amount above int.MaxValue makes Convert.ToInt32 throw
                        // OverflowException. An amount of 100 is stored as the int 100.
                        VirtualCurrencyContents_Values.Values[i] = Convert.ToInt32(VirtualCurrencyContentsValues[i]);
                    }

                }
                else {

                    // In this branch the currency arrays keep whatever they held before, so a
                    // reused state can still show an earlier item's currencies.
                    if (log)
                        Debug.Log("PVUEError - The Item index " + index.Value + " in the Catalog's Container does not have Virtual Currency Contents (Client)!");

                }

                // A null ItemContents or ResultTableContents leaves its output array as it was.
                if (containerItemContents != null)
                    itemContents.Values = containerItemContents.ToArray();
                if (containerResultTableContents != null)
                    resultTableContents.Values = containerResultTableContents.ToArray();

            }
            else {

                // For a non-container item, none of the outputs are touched, including keyItemId.
                if (log)
                    Debug.Log("PVUEError - The Item index " + index.Value + " in the Catalog is not a container (Client)!");

            }



            // Finish runs whether or not the item was a container, so the state always completes
            // in the frame it was entered.
            Finish();
        }
    }
}
