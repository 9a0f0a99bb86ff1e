// The project's wrappers for PlayFab admin models: each ScriptableObject holds one model, so that
// FsmObject and FsmArray variables can carry it between actions.
using UnityEngine;

namespace WeltaLin.AdminModels
{
    /// <summary>
    /// Each class pairs a ScriptableObject with one admin model in a public field, because Literal
    /// casts an FsmObject's value to UnityEngine.Object, which a bare model is not. The field
    /// starts as a new model, so a wrapper made without JSON never holds null. Because the runner's
    /// serializer skips nulls when reading, "catalogItem": null also keeps that new model.
    /// </summary>
    public class CatalogItem : ScriptableObject { public PlayFab.AdminModels.CatalogItem catalogItem = new PlayFab.AdminModels.CatalogItem(); }
    public class StoreItem : ScriptableObject { public PlayFab.AdminModels.StoreItem storeItem = new PlayFab.AdminModels.StoreItem(); }
    /// <summary>
    /// The three CatalogItem info parts have wrappers of their own, apart from the CatalogItem
    /// whose Consumable, Container and Bundle fields can hold them.
    /// </summary>
    public class CatalogItemConsumableInfo : ScriptableObject { public PlayFab.AdminModels.CatalogItemConsumableInfo catalogItemConsumableInfo = new PlayFab.AdminModels.CatalogItemConsumableInfo(); }
    public class CatalogItemContainerInfo : ScriptableObject { public PlayFab.AdminModels.CatalogItemContainerInfo catalogItemContainerInfo = new PlayFab.AdminModels.CatalogItemContainerInfo(); }
    public class CatalogItemBundleInfo : ScriptableObject { public PlayFab.AdminModels.CatalogItemBundleInfo catalogItemBundleInfo = new PlayFab.AdminModels.CatalogItemBundleInfo(); }
    /// <summary>
    /// ItemInstance is also a wrapper name in the client, matchmaker and server namespaces. An
    /// array item's "$type" must therefore spell out the namespace, as in
    /// "WeltaLin.AdminModels.ItemInstance".
    /// </summary>
    public class ItemInstance : ScriptableObject { public PlayFab.AdminModels.ItemInstance itemInstance = new PlayFab.AdminModels.ItemInstance(); }
    public class VirtualCurrencyRechargeTime : ScriptableObject { public PlayFab.AdminModels.VirtualCurrencyRechargeTime virtualCurrencyRechargeTime = new PlayFab.AdminModels.VirtualCurrencyRechargeTime(); }
    public class ItemGrant : ScriptableObject { public PlayFab.AdminModels.ItemGrant itemGrant = new PlayFab.AdminModels.ItemGrant(); }
    public class GrantedItemInstance : ScriptableObject { public PlayFab.AdminModels.GrantedItemInstance grantedItemInstance = new PlayFab.AdminModels.GrantedItemInstance(); }
    /// <summary>
    /// In JSON, the model sits under the field name, here "userAccountInfo". Newtonsoft ignores
    /// keys it can't match, so a literal shaped for another namespace's UserAccountInfo leaves this
    /// model at its defaults without an error.
    /// </summary>
    public class UserAccountInfo : ScriptableObject { public PlayFab.AdminModels.UserAccountInfo userAccountInfo = new PlayFab.AdminModels.UserAccountInfo(); }
    public class BanRequest : ScriptableObject { public PlayFab.AdminModels.BanRequest banRequest = new PlayFab.AdminModels.BanRequest(); }
    public class UpdateBanRequest : ScriptableObject { public PlayFab.AdminModels.UpdateBanRequest updateBanRequest = new PlayFab.AdminModels.UpdateBanRequest(); }
    public class BanInfo : ScriptableObject { public PlayFab.AdminModels.BanInfo banInfo = new PlayFab.AdminModels.BanInfo(); }
    public class UserDataRecord : ScriptableObject { public PlayFab.AdminModels.UserDataRecord userDataRecord = new PlayFab.AdminModels.UserDataRecord(); }
    /// <summary>
    /// VirtualCurrencyData's optional amounts are nullable, and a report omits any of them that are
    /// null.
    /// </summary>
    public class VirtualCurrencyData : ScriptableObject { public PlayFab.AdminModels.VirtualCurrencyData virtualCurrencyData = new PlayFab.AdminModels.VirtualCurrencyData(); }
    /// <summary>
    /// ResultItemType is an enum, so with the runner's StringEnumConverter a literal gives it as
    /// "ItemId" or "TableId", and the report shows the name back.
    /// </summary>
    public class ResultTableNode : ScriptableObject { public PlayFab.AdminModels.ResultTableNode resultTableNode = new PlayFab.AdminModels.ResultTableNode(); }
    public class RandomResultTable : ScriptableObject { public PlayFab.AdminModels.RandomResultTable randomResultTable = new PlayFab.AdminModels.RandomResultTable(); }
    public class RandomResultTableListing : ScriptableObject { public PlayFab.AdminModels.RandomResultTableListing randomResultTableListing = new PlayFab.AdminModels.RandomResultTableListing(); }
    /// <summary>
    /// Load keeps date-like strings as text, and Newtonsoft turns one into a DateTime only when it
    /// lands in LastModified.
    /// </summary>
    public class ContentInfo : ScriptableObject { public PlayFab.AdminModels.ContentInfo contentInfo = new PlayFab.AdminModels.ContentInfo(); }
    /// <summary>
    /// MinPlayerCount and MaxPlayerCount are uint, so a negative count can't be read into them and
    /// setup throws.
    /// </summary>
    public class GameModeInfo : ScriptableObject { public PlayFab.AdminModels.GameModeInfo gameModeInfo = new PlayFab.AdminModels.GameModeInfo(); }
    public class PlayerProfile : ScriptableObject { public PlayFab.AdminModels.PlayerProfile playerProfile = new PlayFab.AdminModels.PlayerProfile(); }
    public class AdCampaignAttribution : ScriptableObject { public PlayFab.AdminModels.AdCampaignAttribution adCampaignAttribution = new PlayFab.AdminModels.AdCampaignAttribution(); }
    public class PushNotificationRegistration : ScriptableObject { public PlayFab.AdminModels.PushNotificationRegistration pushNotificationRegistration = new PlayFab.AdminModels.PushNotificationRegistration(); }
    public class PlayerLinkedAccount : ScriptableObject { public PlayFab.AdminModels.PlayerLinkedAccount playerLinkedAccount = new PlayFab.AdminModels.PlayerLinkedAccount(); }
    public class PlayerStatistic : ScriptableObject { public PlayFab.AdminModels.PlayerStatistic playerStatistic = new PlayFab.AdminModels.PlayerStatistic(); }
    public class GetActionGroupResult : ScriptableObject { public PlayFab.AdminModels.GetActionGroupResult getActionGroupResult = new PlayFab.AdminModels.GetActionGroupResult(); }
    public class GetSegmentResult : ScriptableObject { public PlayFab.AdminModels.GetSegmentResult getSegmentResult = new PlayFab.AdminModels.GetSegmentResult(); }
    public class PlayerStatisticDefinition : ScriptableObject { public PlayFab.AdminModels.PlayerStatisticDefinition playerStatisticDefinition = new PlayFab.AdminModels.PlayerStatisticDefinition(); }
    public class PlayerStatisticVersion : ScriptableObject { public PlayFab.AdminModels.PlayerStatisticVersion playerStatisticVersion = new PlayFab.AdminModels.PlayerStatisticVersion(); }
}
