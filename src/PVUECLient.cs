/*
 * Copies data out of PlayMaker FSM variables that hold wrapper objects around PlayFab region info
 * and store items, writing each field into its own FSM output variable. Two actions read one
 * wrapped object, and two pick an element from an FSM array by index and also write the chosen
 * wrapper to an output variable. Every action does all its work in OnEnter and then calls Finish,
 * with no state shared between actions. The store-item actions split each price dictionary into
 * two parallel arrays, one of keys and one of values, and convert each uint price to int.
 */
using UnityEngine;
using System;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Unpacks a single wrapped region into four outputs: region enum, name, availability flag and
    /// ping URL.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Region Info for regions.")]
    public class PVUEActionsClientGetRegionInfoProperties : FsmStateAction
    {
        /// <summary>
        /// Must hold a WeltaLin.ClientModels.RegionInfo. OnEnter reads its inner regionInfo member
        /// rather than the wrapper itself.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.RegionInfo))]
        [Tooltip("The region found.")]
        public FsmObject regionFound;

        [ActionSection("Response Properties")]
        [ObjectType(typeof(PlayFab.ClientModels.Region))]
        [Tooltip("Region to check for game instances. (Read Only)")]
        public FsmEnum region;

        [Tooltip("Unique lobby identifier for this game server. (Read Only)")]
        public FsmString name;

        [Tooltip("Version of build to match against. (Read Only)")]
        public FsmBool available;

        [Tooltip("Game mode to look for (optional). (Read Only)")]
        public FsmString pingURL;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Reads the wrapper from regionFound, takes its inner region record, copies the four
        /// fields and finishes in the same call.
        /// </summary>
        public override void OnEnter()
        {
            // The as-cast gives null when the variable holds some other object type, so
            // regionFound must be set to a RegionInfo before this state runs.
            WeltaLin.ClientModels.RegionInfo regionInfo1 = regionFound.Value as WeltaLin.ClientModels.RegionInfo;
            var regionInfo = regionInfo1.regionInfo;
            // The Region value is turned into its name, then parsed back using the Region
            // property's own enum type. The boxed result is then cast to
            // PlayFab.ClientModels.Region for the FsmEnum output.
            PlayFab.ClientModels.Region regionType = (PlayFab.ClientModels.Region)Enum.Parse(regionInfo.Region.GetType(), regionInfo.Region.ToString());
            region.Value = regionType;
            name.Value = regionInfo.Name;
            available.Value = regionInfo.Available;
            pingURL.Value = regionInfo.PingUrl;

            Finish();
        }
    }

    /// <summary>
    /// Does the same unpacking as the region action above, but takes the region from an array by
    /// index and also outputs the selected wrapper.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Region Info properties using given index.")]
    public class PVUEActionsClientGetRegionInfoPropertiesFromIndex : FsmStateAction
    {
        /// <summary>
        /// Each element is expected to be a WeltaLin.ClientModels.RegionInfo. An element of another
        /// type makes the as-cast in OnEnter yield null.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ClientModels.RegionInfo))]
        [Tooltip("Array of regions found.")]
        public FsmArray regions;

        /// <summary>
        /// Zero-based. It must lie from 0 to the array length minus one. For example, with three
        /// regions the valid values are 0, 1 and 2.
        /// </summary>
        [Tooltip("The index of the item requested from the Cart Items.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [ObjectType(typeof(PlayFab.ClientModels.Region))]
        [Tooltip("Region to check for game instances. (Read Only)")]
        public FsmEnum region;

        [Tooltip("Unique lobby identifier for this game server. (Read Only)")]
        public FsmString name;

        [Tooltip("Version of build to match against.")]
        public FsmBool available;

        [Tooltip("Game mode to look for (optional).")]
        public FsmString pingURL;

        /// <summary>
        /// Receives the same wrapper object read from the array, so later actions can reuse it
        /// without indexing again.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.RegionInfo))]
        [Tooltip("Store the current Region Info.")]
        public FsmObject storeRegionInfo;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Indexes the FSM array's object storage directly. An index outside the array throws
            // IndexOutOfRangeException.
            WeltaLin.ClientModels.RegionInfo regionInfo1 = regions.Values[index.Value] as WeltaLin.ClientModels.RegionInfo;
            var regionInfo = regionInfo1.regionInfo;
            // Converts the enum through its name, the same way as the single-region action.
            PlayFab.ClientModels.Region regionType = (PlayFab.ClientModels.Region)Enum.Parse(regionInfo.Region.GetType(), regionInfo.Region.ToString());
            region.Value = regionType;
            name.Value = regionInfo.Name;
            available.Value = regionInfo.Available;
            pingURL.Value = regionInfo.PingUrl;
            // Assigned last, after every field has been read from the same wrapper.
            storeRegionInfo.Value = regionInfo1;


            Finish();
        }
    }

    /// <summary>
    /// Unpacks one wrapped store item into its item ID and two pairs of parallel key/value arrays
    /// for virtual and real currency prices.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Store Item properties.")]
    public class PVUEActionsClientGetStoreItemProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.StoreItem))]
        [Tooltip("Which store is being requested?")]
        public FsmObject store;

        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier of the item as it exists in the catalog - note that this must exactly match the ItemId from the catalog. (Read Only)")]
        public FsmString itemID;

        /// <summary>
        /// Paired by position with VirtualCurrencyPrices_Values. The key at index i prices the
        /// value at index i.
        /// </summary>
        [ArrayEditor(VariableType.String)]
        [Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Key in Key-Value pair. (Read Only)")]
        public FsmArray VirtualCurrencyPrices_Keys;

        [ArrayEditor(VariableType.Int)]
        [Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Value in Key-Value pair. (Read Only)")]
        public FsmArray VirtualCurrencyPrices_Values;

        [ArrayEditor(VariableType.String)]
        [Tooltip("Override prices for this item for specific currencies. Key in Key-Value pair. (Read Only)")]
        public FsmArray RealCurrencyPrices_Keys;

        [ArrayEditor(VariableType.Int)]
        [Tooltip("Override prices for this item for specific currencies. Value in Key-Value pair. (Read Only)")]
        public FsmArray RealCurrencyPrices_Values;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Reads the wrapper from store, copies ItemId, and rebuilds all four price arrays on each
        /// entry.
        /// </summary>
        public override void OnEnter()
        {
            // The variable must hold a WeltaLin.ClientModels.StoreItem. Otherwise the as-cast
            // gives null.
            WeltaLin.ClientModels.StoreItem storeTheStoreItem = store.Value as WeltaLin.ClientModels.StoreItem;
            var storeItem = storeTheStoreItem.storeItem;
            itemID.Value = storeItem.ItemId;

            // Keys and Values come from the same dictionary in the same enumeration, so the two
            // lists line up by index.
            var vcp_Keys = new System.Collections.Generic.List<string>(storeItem.VirtualCurrencyPrices.Keys);
            var vcp_Values = new System.Collections.Generic.List<uint>(storeItem.VirtualCurrencyPrices.Values);
            // The string array is stored in the FsmArray's object storage through array
            // covariance, so writing a non-string into it later would throw
            // ArrayTypeMismatchException.
            VirtualCurrencyPrices_Keys.Values = vcp_Keys.ToArray();
            // The value array is built as object[] and filled one element at a time, because each
            // uint has to be boxed as an int to match the array's Int variable type.
            VirtualCurrencyPrices_Values.Values = new object[vcp_Values.Count];
            for (int i = 0; i < vcp_Values.Count; i++)
            {
                // A price of 150 becomes the int 150. A uint above 2,147,483,647 makes
                // Convert.ToInt32 throw OverflowException.
                VirtualCurrencyPrices_Values.Values[i] = Convert.ToInt32(vcp_Values[i]);
            }
            
            // RealCurrencyPrices may be null. In that case the real-currency output arrays are left
            // empty. VirtualCurrencyPrices has no such check and must be non-null.
            RealCurrencyPrices_Keys.Values = new object[0];
            // Both real-currency arrays are replaced before the null check, so an item without
            // real-currency prices does not keep the arrays filled by an earlier run.
            RealCurrencyPrices_Values.Values = new object[0];
            if (storeItem.RealCurrencyPrices != null)
            {
                var rcp_Keys = new System.Collections.Generic.List<string>(storeItem.RealCurrencyPrices.Keys);
                var rcp_Values = new System.Collections.Generic.List<uint>(storeItem.RealCurrencyPrices.Values);
                RealCurrencyPrices_Keys.Values = rcp_Keys.ToArray();
                RealCurrencyPrices_Values.Values = new object[rcp_Values.Count];
                for (int i = 0; i < rcp_Values.Count; i++)
                {
                    // Uses the same uint-to-int conversion and the same overflow limit as the
                    // virtual-currency loop.
                    RealCurrencyPrices_Values.Values[i] = Convert.ToInt32(rcp_Values[i]);
                }
            }

            Finish();
        }
    }

    /// <summary>
    /// Does the same work as the store-item action above, but picks the item from an array by index
    /// and also outputs the selected wrapper.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Store Item properties using given index.")]
    public class PVUEActionsClientGetStoreItemPropertiesFromIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ClientModels.StoreItem))]
        [Tooltip("Which store is being requested?")]
        public FsmArray store;

        /// <summary>
        /// Zero-based index into store. It must be less than the array length.
        /// </summary>
        [Tooltip("The index of the item requested from the Store.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier of the item as it exists in the catalog - note that this must exactly match the ItemId from the catalog. (Read Only)")]
        public FsmString itemID;

        [ArrayEditor(VariableType.String)]
        [Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Key in Key-Value pair. (Read Only)")]
        public FsmArray VirtualCurrencyPrices_Keys;

        [ArrayEditor(VariableType.Int)]
        [Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Value in Key-Value pair. (Read Only)")]
        public FsmArray VirtualCurrencyPrices_Values;

        [ArrayEditor(VariableType.String)]
        [Tooltip("Override prices for this item for specific currencies. Key in Key-Value pair. (Read Only)")]
        public FsmArray RealCurrencyPrices_Keys;

        [ArrayEditor(VariableType.Int)]
        [Tooltip("Override prices for this item for specific currencies. Value in Key-Value pair. (Read Only)")]
        public FsmArray RealCurrencyPrices_Values;

        /// <summary>
        /// Receives the wrapper selected from store, so later actions can reuse it without indexing
        /// again.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.StoreItem))]
        [Tooltip("Store the current Store Item Info.")]
        public FsmObject storeTheStoreItem;

        [HideInInspector]
        private FsmOwnerDefault gameObject;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        public override void OnEnter()
        {
            // An index out of range throws IndexOutOfRangeException. An element that is not a
            // StoreItem makes the as-cast yield null.
            WeltaLin.ClientModels.StoreItem storeTheStoreItem2 = store.Values[index.Value] as WeltaLin.ClientModels.StoreItem;
            var storeItem = storeTheStoreItem2.storeItem;
            itemID.Value = storeItem.ItemId;

            // Splits the price dictionary into parallel arrays, exactly as the single-item action
            // does.
            var vcp_Keys = new System.Collections.Generic.List<string>(storeItem.VirtualCurrencyPrices.Keys);
            var vcp_Values = new System.Collections.Generic.List<uint>(storeItem.VirtualCurrencyPrices.Values);
            VirtualCurrencyPrices_Keys.Values = vcp_Keys.ToArray();
            VirtualCurrencyPrices_Values.Values = new object[vcp_Values.Count];
            for (int i = 0; i < vcp_Values.Count; i++)
            {
                VirtualCurrencyPrices_Values.Values[i] = Convert.ToInt32(vcp_Values[i]);
            }

            // When RealCurrencyPrices is null, the real-currency arrays are left empty.
            RealCurrencyPrices_Keys.Values = new object[0];
            // Resetting both arrays before the check clears any prices left from a previous entry.
            RealCurrencyPrices_Values.Values = new object[0];
            if (storeItem.RealCurrencyPrices != null)
            {
                var rcp_Keys = new System.Collections.Generic.List<string>(storeItem.RealCurrencyPrices.Keys);
                var rcp_Values = new System.Collections.Generic.List<uint>(storeItem.RealCurrencyPrices.Values);
                RealCurrencyPrices_Keys.Values = rcp_Keys.ToArray();
                RealCurrencyPrices_Values.Values = new object[rcp_Values.Count];
                for (int i = 0; i < rcp_Values.Count; i++)
                {
                    // A uint above int.MaxValue throws OverflowException here.
                    RealCurrencyPrices_Values.Values[i] = Convert.ToInt32(rcp_Values[i]);
                }
            }

            // The output is written only after all price arrays are filled. If an earlier step
            // throws, this variable keeps its old value.
            storeTheStoreItem.Value = storeTheStoreItem2;

            Finish();
        }
    }
}
