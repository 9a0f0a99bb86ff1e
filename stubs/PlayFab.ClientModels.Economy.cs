// Stand-in for the PlayFab SDK's client models, economy part: the classes, members and enums the actions use.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    /// <summary>
    /// TradeStatus has only these four members in this stub. The SDK enum also has states such as
    /// Invalid, Opening and Accepting, so a trade the SDK reports in one of those states has no
    /// matching value here.
    /// </summary>
    public enum TradeStatus { Open, Accepted, Filled, Cancelled }
    /// <summary>
    /// TransactionStatus holds only three members in this stub. The SDK enum lists many more,
    /// including CreateCart and several failure states reported by payment providers.
    /// </summary>
    public enum TransactionStatus { Init, Approved, Succeeded }

    public partial class TradeInfo
    {
        public TradeStatus Status;
        public string TradeId;
        public string OfferingPlayerId;
        public List<string> OfferedInventoryInstanceIds;
        public List<string> OfferedCatalogItemIds;
        public List<string> RequestedCatalogItemIds;
        public List<string> AllowedPlayerIds;
        public string AcceptedPlayerId;
        public List<string> AcceptedInventoryInstanceIds;
        public DateTime? OpenedAt;
        public DateTime? FilledAt;
        public DateTime? CancelledAt;
        public DateTime? InvalidatedAt;
    }

    public partial class AcceptTradeRequest { public string OfferingPlayerId; public string TradeId; public List<string> AcceptedInventoryInstanceIds; }
    public partial class AcceptTradeResponse { public TradeInfo Trade; }
    public partial class CancelTradeRequest { public string TradeId; }
    public partial class CancelTradeResponse { public TradeInfo Trade; }
    public partial class OpenTradeRequest { public List<string> OfferedInventoryInstanceIds; public List<string> RequestedCatalogItemIds; public List<string> AllowedPlayerIds; }
    public partial class OpenTradeResponse { public TradeInfo Trade; }
    public partial class GetPlayerTradesRequest { public TradeStatus StatusFilter; }
    public partial class GetPlayerTradesResponse { public List<TradeInfo> OpenedTrades; public List<TradeInfo> AcceptedTrades; }
    public partial class GetTradeStatusRequest { public string OfferingPlayerId; public string TradeId; }
    public partial class GetTradeStatusResponse { public TradeInfo Trade; }

    public partial class AddUserVirtualCurrencyRequest { public string VirtualCurrency; public int Amount; }
    public partial class SubtractUserVirtualCurrencyRequest { public string VirtualCurrency; public int Amount; }
    public partial class ModifyUserVirtualCurrencyResult { public string PlayFabId; public string VirtualCurrency; public int BalanceChange; public int Balance; }
    public partial class VirtualCurrencyRechargeTime { public int SecondsToRecharge; public DateTime? RechargeTime; public int RechargeMax; }

    public partial class ItemInstance
    {
        public string ItemId;
        public string ItemInstanceId;
        public string ItemClass;
        public DateTime? PurchaseDate;
        public DateTime? Expiration;
        public int? RemainingUses;
        public int? UsesIncrementedBy;
        public string Annotation;
        public string CatalogVersion;
        public string BundleParent;
        public string DisplayName;
        public string UnitCurrency;
        public uint UnitPrice;
        public List<string> BundleContents;
        public Dictionary<string, string> CustomData;
    }

    public partial class ConfirmPurchaseRequest { public string OrderId; }
    public partial class ConfirmPurchaseResult { public string OrderId; public DateTime PurchaseDate; public List<ItemInstance> Items; }
    public partial class PayForPurchaseRequest { public string OrderId; public string ProviderName; public string Currency; public string ProviderTransactionId; }
    public partial class PayForPurchaseResult
    {
        public string OrderId;
        public TransactionStatus Status;
        public Dictionary<string, int> VCAmount;
        public string PurchaseCurrency;
        public uint PurchasePrice;
        public uint CreditApplied;
        public string ProviderData;
        public string PurchaseConfirmationPageURL;
        public Dictionary<string, int> VirtualCurrency;
    }
    public partial class ItemPurchaseRequest { public string ItemId; public uint Quantity; public string Annotation; public List<string> UpgradeFromItems; }
    public partial class StartPurchaseRequest { public string CatalogVersion; public string StoreId; public List<ItemPurchaseRequest> Items; }
    public partial class CartItem
    {
        public string ItemId;
        public string ItemClass;
        public string ItemInstanceId;
        public string DisplayName;
        public string Description;
        public Dictionary<string, uint> VirtualCurrencyPrices;
        public Dictionary<string, uint> RealCurrencyPrices;
        public Dictionary<string, uint> VCAmount;
    }
    public partial class PaymentOption { public string Currency; public string ProviderName; public uint Price; public uint StoreCredit; }
    public partial class StartPurchaseResult { public string OrderId; public List<CartItem> Contents; public List<PaymentOption> PaymentOptions; public Dictionary<string, int> VirtualCurrencyBalances; }
    public partial class PurchaseItemRequest { public string ItemId; public string VirtualCurrency; public int Price; public string CatalogVersion; public string StoreId; public string CharacterId; }
    public partial class PurchaseItemResult { public List<ItemInstance> Items; }

    public partial class ConsumeItemRequest { public string ItemInstanceId; public int ConsumeCount; public string CharacterId; }
    public partial class ConsumeItemResult { public string ItemInstanceId; public int RemainingUses; }
    public partial class RedeemCouponRequest { public string CouponCode; public string CatalogVersion; }
    public partial class RedeemCouponResult { public List<ItemInstance> GrantedItems; }
    public partial class UnlockContainerInstanceRequest { public string ContainerItemInstanceId; public string CharacterId; public string KeyItemInstanceId; public string CatalogVersion; }
    public partial class UnlockContainerItemRequest { public string ContainerItemId; public string CharacterId; public string CatalogVersion; }
    public partial class UnlockContainerItemResult { public string UnlockedItemInstanceId; public string UnlockedWithItemInstanceId; public List<ItemInstance> GrantedItems; public Dictionary<string, uint> VirtualCurrency; }

    public partial class CatalogItemBundleInfo { public List<string> BundledItems; public List<string> BundledResultTables; public Dictionary<string, uint> BundledVirtualCurrencies; }
    public partial class CatalogItemConsumableInfo { public uint? UsageCount; public uint? UsagePeriod; public string UsagePeriodGroup; }
    public partial class CatalogItemContainerInfo { public string KeyItemId; public List<string> ItemContents; public List<string> ResultTableContents; public Dictionary<string, uint> VirtualCurrencyContents; }
    public partial class CatalogItem
    {
        public string ItemId;
        public string ItemClass;
        public string CatalogVersion;
        public string DisplayName;
        public string Description;
        public string ItemImageUrl;
        public List<string> Tags;
        public bool IsStackable;
        public bool IsTradable;
        public bool CanBecomeCharacter;
        public Dictionary<string, uint> VirtualCurrencyPrices;
        public Dictionary<string, uint> RealCurrencyPrices;
        public CatalogItemBundleInfo Bundle;
        public CatalogItemConsumableInfo Consumable;
        public CatalogItemContainerInfo Container;
    }
    public partial class GetCatalogItemsRequest { public string CatalogVersion; }
    public partial class GetCatalogItemsResult { public List<CatalogItem> Catalog; }
    public partial class StoreItem { public string ItemId; public Dictionary<string, uint> VirtualCurrencyPrices; public Dictionary<string, uint> RealCurrencyPrices; }
    public partial class GetStoreItemsRequest { public string StoreId; public string CatalogVersion; }
    public partial class GetStoreItemsResult { public List<StoreItem> Store; }
    public partial class GetUserInventoryRequest { }
    public partial class GetUserInventoryResult { public List<ItemInstance> Inventory; public Dictionary<string, int> VirtualCurrency; public Dictionary<string, VirtualCurrencyRechargeTime> VirtualCurrencyRechargeTimes; }

    public partial class RestoreIOSPurchasesRequest { public string ReceiptData; }
    public partial class RestoreIOSPurchasesResult { }
    public partial class ValidateIOSReceiptRequest { public string ReceiptData; public string CurrencyCode; public int PurchasePrice; }
    public partial class ValidateIOSReceiptResult { }

    public partial class RegionInfo { public Region? Region; public string Name; public bool Available; public string PingUrl; }
}

