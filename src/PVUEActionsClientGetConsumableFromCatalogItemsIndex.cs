/*
 * Picks one catalog wrapper from an FsmArray by index, unwraps the PlayFab catalog item, and
 * labels it consumable or durable depending on whether its consumable info is present. For
 * consumables it also copies the usage count, usage period and period group, then finishes in the
 * same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System.Linq;
using System;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.SharedModels;
using WeltaLin;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the properties from the Item Catalog.")]
    public class PVUEActionsClientGetConsumableFromCatalogItemsIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [Tooltip("Which catalog is being requested?")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ClientModels.CatalogItem))]
        public FsmArray catalog;

        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]

        [Tooltip("Unique identifier for this item. (Read Only)")]
        public FsmString isConsumableOrDurable;

        [Tooltip("Class to which the item belongs. (Read Only)")]
        public FsmInt usageCount;

        [Tooltip("Catalog version for this item. (Read Only)")]
        public FsmFloat usagePeriod;

        [Tooltip("Catalog version for this item. (Read Only)")]
        public FsmString usagePeriodGroup;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        public override void OnEnter()
        {
            // The index must be between 0 and the length minus one, and the element must be a
            // catalog item wrapper; otherwise this line or the next throws.
            WeltaLin.ClientModels.CatalogItem proxy = catalog.Values[index.Value] as WeltaLin.ClientModels.CatalogItem;
            PlayFab.ClientModels.CatalogItem returnResponse = proxy.catalogItem;

            // For durable items the count, period and group variables are not written, so they
            // keep their earlier values.
            if (returnResponse.Consumable != null)
            {
                isConsumableOrDurable.Value = "Consumable";

                if (returnResponse.Consumable.UsageCount != null)
                {
                    // Convert.ToInt32 throws OverflowException for a count outside the int range
                    // instead of wrapping.
                    usageCount.Value = Convert.ToInt32(returnResponse.Consumable.UsageCount.Value);
                }

                if (returnResponse.Consumable.UsagePeriod != null)
                {
                    // The period passes through double and is narrowed to float, so large values
                    // can round: 16777217 is stored as 16777216.
                    usagePeriod.Value = (float)Convert.ToDouble(returnResponse.Consumable.UsagePeriod.Value);
                }

                usagePeriodGroup.Value = returnResponse.Consumable.UsagePeriodGroup;
            }
            else
            {
                isConsumableOrDurable.Value = "Durable";
            }

            Finish();
        }
    }
}
