// The project's wrappers for PlayFab server models: each ScriptableObject holds one model, so that
// FsmObject and FsmArray variables can carry it between actions.
using UnityEngine;

namespace WeltaLin.ServerModels
{
    /// <summary>
    /// These are server twins of client wrappers with the same short names. For an FsmObject field,
    /// Literal always builds the class that the field's ObjectType names, and no name given in the
    /// scenario is looked at.
    /// </summary>
    public class CharacterLeaderboardEntry : ScriptableObject { public PlayFab.ServerModels.CharacterLeaderboardEntry characterLeaderboardEntry = new PlayFab.ServerModels.CharacterLeaderboardEntry(); }
    public class PlayerLeaderboardEntry : ScriptableObject { public PlayFab.ServerModels.PlayerLeaderboardEntry playerLeaderboardEntry = new PlayFab.ServerModels.PlayerLeaderboardEntry(); }
    /// <summary>
    /// PlayerStatistic also has an admin wrapper, which holds a different model class.
    /// </summary>
    public class PlayerStatistic : ScriptableObject { public PlayFab.ServerModels.PlayerStatistic playerStatistic = new PlayFab.ServerModels.PlayerStatistic(); }
    public class PlayerStatisticVersion : ScriptableObject { public PlayFab.ServerModels.PlayerStatisticVersion playerStatisticVersion = new PlayFab.ServerModels.PlayerStatisticVersion(); }
    public class StatisticValue : ScriptableObject { public PlayFab.ServerModels.StatisticValue statisticValue = new PlayFab.ServerModels.StatisticValue(); }
    public class UserAccountInfo : ScriptableObject { public PlayFab.ServerModels.UserAccountInfo userAccountInfo = new PlayFab.ServerModels.UserAccountInfo(); }
    public class StatisticNameVersion : ScriptableObject { public PlayFab.ServerModels.StatisticNameVersion statisticNameVersion = new PlayFab.ServerModels.StatisticNameVersion(); }
    public class StatisticUpdate : ScriptableObject { public PlayFab.ServerModels.StatisticUpdate statisticUpdate = new PlayFab.ServerModels.StatisticUpdate(); }
    /// <summary>
    /// UpdateBanRequest, BanInfo and BanRequest also exist as admin wrappers, so a "$type" picks
    /// one by namespace, e.g. "WeltaLin.ServerModels.BanRequest".
    /// </summary>
    public class UpdateBanRequest : ScriptableObject { public PlayFab.ServerModels.UpdateBanRequest updateBanRequest = new PlayFab.ServerModels.UpdateBanRequest(); }
    public class BanInfo : ScriptableObject { public PlayFab.ServerModels.BanInfo banInfo = new PlayFab.ServerModels.BanInfo(); }
    public class UserDataRecord : ScriptableObject { public PlayFab.ServerModels.UserDataRecord userDataRecord = new PlayFab.ServerModels.UserDataRecord(); }
    public class GetPlayerCombinedInfoRequestParams : ScriptableObject { public PlayFab.ServerModels.GetPlayerCombinedInfoRequestParams getPlayerCombinedInfoRequestParams = new PlayFab.ServerModels.GetPlayerCombinedInfoRequestParams(); }
    /// <summary>
    /// A bound FsmObject variable is the same object in every step that binds its name, so
    /// whichever wrapper it holds after one action is what the next action reads.
    /// </summary>
    public class GetPlayerCombinedInfoResultPayload : ScriptableObject { public PlayFab.ServerModels.GetPlayerCombinedInfoResultPayload getPlayerCombinedInfoResultPayload = new PlayFab.ServerModels.GetPlayerCombinedInfoResultPayload(); }
    public class TitleNewsItem : ScriptableObject { public PlayFab.ServerModels.TitleNewsItem titleNewsItem = new PlayFab.ServerModels.TitleNewsItem(); }
    public class FriendInfo : ScriptableObject { public PlayFab.ServerModels.FriendInfo friendInfo = new PlayFab.ServerModels.FriendInfo(); }
    public class SharedGroupDataRecord : ScriptableObject { public PlayFab.ServerModels.SharedGroupDataRecord sharedGroupDataRecord = new PlayFab.ServerModels.SharedGroupDataRecord(); }
    /// <summary>
    /// GetActionGroupResult and GetSegmentResult repeat admin wrapper names; only the full name in
    /// "$type" or ObjectType separates them.
    /// </summary>
    public class GetActionGroupResult : ScriptableObject { public PlayFab.ServerModels.GetActionGroupResult getActionGroupResult = new PlayFab.ServerModels.GetActionGroupResult(); }
    public class GetSegmentResult : ScriptableObject { public PlayFab.ServerModels.GetSegmentResult getSegmentResult = new PlayFab.ServerModels.GetSegmentResult(); }
    public class PlayerProfile : ScriptableObject { public PlayFab.ServerModels.PlayerProfile playerProfile = new PlayFab.ServerModels.PlayerProfile(); }
    public class AdCampaignAttribution : ScriptableObject { public PlayFab.ServerModels.AdCampaignAttribution adCampaignAttribution = new PlayFab.ServerModels.AdCampaignAttribution(); }
    public class PushNotificationRegistration : ScriptableObject { public PlayFab.ServerModels.PushNotificationRegistration pushNotificationRegistration = new PlayFab.ServerModels.PushNotificationRegistration(); }
    public class PlayerLinkedAccount : ScriptableObject { public PlayFab.ServerModels.PlayerLinkedAccount playerLinkedAccount = new PlayFab.ServerModels.PlayerLinkedAccount(); }
    public class BanRequest : ScriptableObject { public PlayFab.ServerModels.BanRequest banRequest = new PlayFab.ServerModels.BanRequest(); }
    /// <summary>
    /// FacebookPlayFabIdPair and AwardSteamAchievementItem have no twin in the other wrapper
    /// namespaces here, so "WeltaLin.ServerModels." is the only prefix that finds them.
    /// </summary>
    public class FacebookPlayFabIdPair : ScriptableObject { public PlayFab.ServerModels.FacebookPlayFabIdPair facebookPlayFabIdPair = new PlayFab.ServerModels.FacebookPlayFabIdPair(); }
    public class AwardSteamAchievementItem : ScriptableObject { public PlayFab.ServerModels.AwardSteamAchievementItem awardSteamAchievementItem = new PlayFab.ServerModels.AwardSteamAchievementItem(); }
    public class RandomResultTableListing : ScriptableObject { public PlayFab.ServerModels.RandomResultTableListing randomResultTableListing = new PlayFab.ServerModels.RandomResultTableListing(); }
    public class CatalogItem : ScriptableObject { public PlayFab.ServerModels.CatalogItem catalogItem = new PlayFab.ServerModels.CatalogItem(); }
    /// <summary>
    /// ItemInstance is one of four wrappers of that name. When an FsmArray of them is read from
    /// plain objects, the first item's "$type" is used for all items. So [{"$type":
    /// "WeltaLin.ServerModels.ItemInstance"}, {}] gives two server wrappers, the second holding a
    /// new empty model.
    /// </summary>
    public class ItemInstance : ScriptableObject { public PlayFab.ServerModels.ItemInstance itemInstance = new PlayFab.ServerModels.ItemInstance(); }
    public class VirtualCurrencyRechargeTime : ScriptableObject { public PlayFab.ServerModels.VirtualCurrencyRechargeTime virtualCurrencyRechargeTime = new PlayFab.ServerModels.VirtualCurrencyRechargeTime(); }
    /// <summary>
    /// In a report, an FsmArray of these wrappers lists one object per item, each with its model
    /// under the field name, here "grantedItemInstance".
    /// </summary>
    public class GrantedItemInstance : ScriptableObject { public PlayFab.ServerModels.GrantedItemInstance grantedItemInstance = new PlayFab.ServerModels.GrantedItemInstance(); }
    /// <summary>
    /// ItemGrant and GrantedItemInstance also exist as admin wrappers around admin models of the
    /// same names.
    /// </summary>
    public class ItemGrant : ScriptableObject { public PlayFab.ServerModels.ItemGrant itemGrant = new PlayFab.ServerModels.ItemGrant(); }
    public class CharacterResult : ScriptableObject { public PlayFab.ServerModels.CharacterResult characterResult = new PlayFab.ServerModels.CharacterResult(); }
}
