/*
 * Picks one trade out of an array of stored trades and spreads it across separate PlayMaker
 * variables. OnEnter reads the array element at the index, casts it to the WeltaLin TradeInfo
 * wrapper and writes the inner trade's IDs, lists, status and times to the outputs. It does this
 * the same way PVUEActionsClientGetTradeInfoProperties does. It also stores the chosen wrapper in
 * an object variable, so a later state can read that trade again with the single-trade action
 * without keeping the index. It finishes in the same call.
 */
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Trade Info properties using given index.")]
    public class PVUEActionsClientGetTradeInfoPropertiesFromIndex : FsmStateAction
    {
        #region Request

        [ActionSection("Request Properties")]
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of User Data Records.")]
        [ArrayEditor(typeof(WeltaLin.ClientModels.TradeInfo))]
        public FsmArray tradeInfos;
        /// <summary>
        /// Zero-based: for an array of three trades the valid values are 0, 1 and 2.
        /// </summary>
        [Tooltip("The index of the item requested from the Trade Info.")]
        public FsmInt index;

        #endregion

        #region Results

        [ActionSection("Response Properties")]
        [Tooltip("Describes the current state of this trade. (Read Only)")]
        public FsmString status;
        [Tooltip("The identifier for this trade. (Read Only)")]
        public FsmString tradeID;
        [Tooltip("The PlayFabId for the offering player. (Read Only)")]
        public FsmString offeringPlayerID;
        [Tooltip("The itemInstance Ids that are being offered. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray offeredInventoryInstanceIds;
        [Tooltip("The catalogItem Ids of the item instances being offered. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray offeredCatalogItemIds;
        [Tooltip("The catalogItem Ids requested in exchange. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray requestedCatalogItemIds;
        [Tooltip("An optional list of players allowed to complete this trade. If null, anybody can complete the trade. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray allowedPlayerIds;
        [Tooltip("The PlayFab ID of the player who accepted the trade. If null, no one has accepted the trade. (Read Only)")]
        public FsmString acceptedPlayerID;
        [Tooltip("Item instances from the accepting player that are used to fulfill the trade. If null, no one has accepted the trade. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray acceptedInventoryInstanceIds;
        [Tooltip("The UTC time when this trade was created. (Read Only)")]
        public FsmString openedAt;
        [Tooltip("If set, The UTC time when this trade was fulfilled. (Read Only)")]
        public FsmString filledAt;
        [Tooltip("If set, The UTC time when this trade was canceled. (Read Only)")]
        public FsmString cancelledAt;
        [Tooltip("If set, The UTC time when this trade was made invalid. (Read Only)")]
        public FsmString invalidatedAt;

        [Tooltip("Store the current Trade Info. Only the current index is stored in this array.")]
        [ObjectType(typeof(WeltaLin.ClientModels.TradeInfo))]
        [UIHint(UIHint.Variable)]
        public FsmObject storeTradeInfo;

        #endregion

        #region Misc

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        public override void OnEnter()
        {
            // No bounds check is made: with three trades, index 3 or -1 makes the array access
            // throw. An element that is not a WeltaLin TradeInfo casts to null, and the next line
            // then throws.
            var trade = tradeInfos.Values[index.Value] as WeltaLin.ClientModels.TradeInfo;
            var info = trade.tradeInfo;

            // The status is stored as the text that ToString gives, not as an enum value.
            status.Value = info.Status.ToString();
            tradeID.Value = info.TradeId;
            offeringPlayerID.Value = info.OfferingPlayerId;
            // These three lists become an empty array when the trade lacks them.
            offeredInventoryInstanceIds.Values = info.OfferedInventoryInstanceIds != null ? info.OfferedInventoryInstanceIds.ToArray() : new string[0];
            offeredCatalogItemIds.Values = info.OfferedCatalogItemIds != null ? info.OfferedCatalogItemIds.ToArray() : new string[0];
            requestedCatalogItemIds.Values = info.RequestedCatalogItemIds != null ? info.RequestedCatalogItemIds.ToArray() : new string[0];
            // An empty array here stands both for a missing list, which the tooltip says means
            // anybody may complete the trade, and for an empty one.
            allowedPlayerIds.Values = info.AllowedPlayerIds != null ? info.AllowedPlayerIds.ToArray() : new string[0];
            // Copied directly with no fallback, unlike the list outputs.
            acceptedPlayerID.Value = info.AcceptedPlayerId;
            acceptedInventoryInstanceIds.Values = info.AcceptedInventoryInstanceIds != null ? info.AcceptedInventoryInstanceIds.ToArray() : new string[0];
            // Each time is converted with ToString, whose format follows the current culture; a
            // nullable time with no value gives an empty string.
            openedAt.Value = info.OpenedAt.ToString();
            filledAt.Value = info.FilledAt.ToString();
            cancelledAt.Value = info.CancelledAt.ToString();
            invalidatedAt.Value = info.InvalidatedAt.ToString();
            // Stores the wrapper itself rather than a copy of its fields, so the stored variable
            // and the array element refer to the same object.
            storeTradeInfo.Value = trade;

            Finish();
        }
    }
}
