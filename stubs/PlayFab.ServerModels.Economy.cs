// Stand-in for the PlayFab SDK's server models (virtual currency, items, grants, containers, random tables, characters): the classes and members the actions use.
using System;
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public partial class AddCharacterVirtualCurrencyRequest { public string PlayFabId; public string CharacterId; public string VirtualCurrency; public int Amount; }
    public partial class SubtractCharacterVirtualCurrencyRequest { public string PlayFabId; public string CharacterId; public string VirtualCurrency; public int Amount; }
    public partial class ModifyCharacterVirtualCurrencyResult { public string VirtualCurrency; public int Balance; }

    public partial class AddUserVirtualCurrencyRequest { public string PlayFabId; public string VirtualCurrency; public int Amount; }
    public partial class SubtractUserVirtualCurrencyRequest { public string PlayFabId; public string VirtualCurrency; public int Amount; }
    public partial class ModifyUserVirtualCurrencyResult { public string PlayFabId; public string VirtualCurrency; public int BalanceChange; public int Balance; }

    public partial class ConsumeItemRequest { public string PlayFabId; public string ItemInstanceId; public int ConsumeCount; public string CharacterId; }
    public partial class ConsumeItemResult { public string ItemInstanceId; public int RemainingUses; }

    public partial class EvaluateRandomResultTableRequest { public string TableId; public string CatalogVersion; }
    public partial class EvaluateRandomResultTableResult { public string ResultItemId; }

    public partial class GetRandomResultTablesRequest { public string CatalogVersion; public List<string> TableIDs; }
    public partial class GetRandomResultTablesResult { public Dictionary<string, RandomResultTableListing> Tables; }
    public partial class RandomResultTableListing { }

    public partial class GetCatalogItemsRequest { public string CatalogVersion; }
    public partial class GetCatalogItemsResult { public List<CatalogItem> Catalog; }
    public partial class CatalogItem { }

    public partial class GetCharacterInventoryRequest { public string PlayFabId; public string CharacterId; public string CatalogVersion; }
    public partial class GetCharacterInventoryResult
    {
        public string PlayFabId;
        public string CharacterId;
        /// <summary>
        /// ItemInstance is declared with no members in this namespace, so inventory entries here
        /// carry none of the SDK's item fields, such as ItemId or ItemInstanceId.
        /// </summary>
        public List<ItemInstance> Inventory;
        public Dictionary<string, int> VirtualCurrency;
        /// <summary>
        /// VirtualCurrencyRechargeTime is empty in this stub. In the SDK it holds
        /// SecondsToRecharge, RechargeTime and RechargeMax, so the recharge entries here carry no
        /// values.
        /// </summary>
        public Dictionary<string, VirtualCurrencyRechargeTime> VirtualCurrencyRechargeTimes;
    }

    public partial class GetUserInventoryRequest { public string PlayFabId; }
    public partial class GetUserInventoryResult
    {
        public string PlayFabId;
        public List<ItemInstance> Inventory;
        public Dictionary<string, int> VirtualCurrency;
        public Dictionary<string, VirtualCurrencyRechargeTime> VirtualCurrencyRechargeTimes;
    }

    public partial class ItemInstance { }
    public partial class VirtualCurrencyRechargeTime { }

    public partial class GrantItemsToCharacterRequest { public string PlayFabId; public string CharacterId; public List<string> ItemIds; public string CatalogVersion; public string Annotation; }
    public partial class GrantItemsToCharacterResult { public List<GrantedItemInstance> ItemGrantResults; }
    public partial class GrantItemsToUserRequest { public string PlayFabId; public List<string> ItemIds; public string CatalogVersion; public string Annotation; }
    public partial class GrantItemsToUserResult { public List<GrantedItemInstance> ItemGrantResults; }
    public partial class GrantItemsToUsersRequest { public List<ItemGrant> ItemGrants; public string CatalogVersion; }
    public partial class GrantItemsToUsersResult { public List<GrantedItemInstance> ItemGrantResults; }
    public partial class GrantedItemInstance { }
    public partial class ItemGrant
    {
        public string PlayFabId;
        public string ItemId;
        public string Annotation;
        public string CharacterId;
        public Dictionary<string, string> Data;
        public List<string> KeysToRemove;
    }

    public partial class ModifyItemUsesRequest { public string PlayFabId; public string ItemInstanceId; public int UsesToAdd; }
    public partial class ModifyItemUsesResult { public string ItemInstanceId; public int RemainingUses; }

    public partial class MoveItemToCharacterFromCharacterRequest { public string PlayFabId; public string GivingCharacterId; public string ReceivingCharacterId; public string ItemInstanceId; }
    public partial class MoveItemToCharacterFromCharacterResult { }
    public partial class MoveItemToCharacterFromUserRequest { public string PlayFabId; public string CharacterId; public string ItemInstanceId; }
    public partial class MoveItemToCharacterFromUserResult { }
    public partial class MoveItemToUserFromCharacterRequest { public string PlayFabId; public string CharacterId; public string ItemInstanceId; }
    public partial class MoveItemToUserFromCharacterResult { }

    public partial class RedeemCouponRequest { public string CouponCode; public string PlayFabId; public string CatalogVersion; }
    public partial class RedeemCouponResult { public List<ItemInstance> GrantedItems; }

    public partial class RevokeInventoryItemRequest { public string PlayFabId; public string CharacterId; public string ItemInstanceId; }
    public partial class RevokeInventoryResult { }

    public partial class UnlockContainerInstanceRequest { public string ContainerItemInstanceId; public string PlayFabId; public string CharacterId; public string KeyItemInstanceId; public string CatalogVersion; }
    public partial class UnlockContainerItemRequest { public string ContainerItemId; public string PlayFabId; public string CharacterId; public string CatalogVersion; }
    public partial class UnlockContainerItemResult { public string UnlockedItemInstanceId; public string UnlockedWithItemInstanceId; public List<ItemInstance> GrantedItems; public Dictionary<string, uint> VirtualCurrency; }

    public partial class UpdateUserInventoryItemDataRequest { public string PlayFabId; public string ItemInstanceId; public string CharacterId; public List<string> KeysToRemove; public Dictionary<string, string> Data; }
    public partial class EmptyResult { }

    public partial class DeleteCharacterFromUserRequest { public string PlayFabId; public string CharacterId; public bool SaveCharacterInventory; }
    public partial class DeleteCharacterFromUserResult { }

    public partial class ListUsersCharactersRequest { public string PlayFabId; }
    public partial class ListUsersCharactersResult { public List<CharacterResult> Characters; }
    public partial class CharacterResult { }

    public partial class UpdateCharacterDataRequest { public string PlayFabId; public string CharacterId; public Dictionary<string, string> Data; public List<string> KeysToRemove; public UserDataPermission Permission; }
    public partial class UpdateCharacterDataResult { public uint DataVersion; }
}
