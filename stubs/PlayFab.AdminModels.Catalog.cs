// Stand-in for the PlayFab SDK's admin models (catalog, stores, inventory, grants, refunds): the classes, members and enums the actions use.
using System;
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public enum ResolutionOutcome { Revoke, Reinstate, Manual }

    public partial class CatalogItem
    {
        /// <summary>
        /// The SDK's CatalogItem has more members than this stub, such as IsLimitedEdition and
        /// InitialLimitedEditionCount, so a scenario key for one of those is silently dropped here.
        /// </summary>
        public string ItemId;
        public string ItemClass;
        public string CatalogVersion;
        public string DisplayName;
        public string Description;
        public string CustomData;
        public Dictionary<string, uint> VirtualCurrencyPrices;
        public Dictionary<string, uint> RealCurrencyPrices;
        public List<string> Tags;
        public CatalogItemConsumableInfo Consumable;
        public CatalogItemContainerInfo Container;
        public CatalogItemBundleInfo Bundle;
        public bool CanBecomeCharacter;
        public bool IsStackable;
        public bool IsTradable;
        public string ItemImageUrl;
    }

    public partial class CatalogItemConsumableInfo { public uint? UsageCount; public uint? UsagePeriod; public string UsagePeriodGroup; }
    public partial class CatalogItemContainerInfo { public string KeyItemId; public List<string> ItemContents; public List<string> ResultTableContents; public Dictionary<string, uint> VirtualCurrencyContents; }
    public partial class CatalogItemBundleInfo { public List<string> BundledItems; public List<string> BundledResultTables; public Dictionary<string, uint> BundledVirtualCurrencies; }
    public partial class StoreItem { public string ItemId; public Dictionary<string, uint> VirtualCurrencyPrices; public Dictionary<string, uint> RealCurrencyPrices; }

    public partial class GetCatalogItemsRequest { public string CatalogVersion; }
    public partial class GetCatalogItemsResult { public List<CatalogItem> Catalog; }
    public partial class UpdateCatalogItemsRequest { public string CatalogVersion; public List<CatalogItem> Catalog; }
    public partial class UpdateCatalogItemsResult { }

    public partial class GetStoreItemsRequest { public string StoreId; public string CatalogVersion; }
    public partial class GetStoreItemsResult { public List<StoreItem> Store; }
    public partial class UpdateStoreItemsRequest { public string StoreId; public string CatalogVersion; public List<StoreItem> Store; }
    public partial class UpdateStoreItemsResult { }
    public partial class DeleteStoreRequest { public string CatalogVersion; public string StoreId; }
    public partial class DeleteStoreResult { }

    public partial class ItemInstance { }
    public partial class VirtualCurrencyRechargeTime { }
    public partial class GetUserInventoryRequest { public string PlayFabId; }
    public partial class GetUserInventoryResult
    {
        /// <summary>
        /// Unlike the SDK's GetUserInventoryResult, which derives from PlayFabResultCommon, this
        /// one derives from nothing and has no Request or CustomData members.
        /// </summary>
        public string PlayFabId;
        public List<ItemInstance> Inventory;
        public Dictionary<string, int> VirtualCurrency;
        public Dictionary<string, VirtualCurrencyRechargeTime> VirtualCurrencyRechargeTimes;
    }

    public partial class ItemGrant { public string PlayFabId; public string ItemId; public string Annotation; public string CharacterId; public Dictionary<string, string> Data; public List<string> KeysToRemove; }
    public partial class GrantedItemInstance { }
    public partial class GrantItemsToUsersRequest { public string CatalogVersion; public List<ItemGrant> ItemGrants; }
    public partial class GrantItemsToUsersResult { public List<GrantedItemInstance> ItemGrantResults; }
    public partial class RevokeInventoryItemRequest { public string PlayFabId; public string CharacterId; public string ItemInstanceId; }
    public partial class RevokeInventoryResult { }

    public partial class RefundPurchaseRequest { public string PlayFabId; public string OrderId; public string Reason; }
    public partial class RefundPurchaseResponse { public string PurchaseStatus; }
    public partial class ResolvePurchaseDisputeRequest { public string PlayFabId; public string OrderId; public string Reason; public ResolutionOutcome? Outcome; }
    public partial class ResolvePurchaseDisputeResponse { public string PurchaseStatus; }
}
