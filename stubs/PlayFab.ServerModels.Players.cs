// Stand-in for the PlayFab SDK's server models (friends, shared groups, tags, segments, bans, accounts, Steam): the classes, members and enums the actions use.
using System;
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    /// <summary>
    /// UserOrigination has five members in this stub, while the SDK enum has many more, such as
    /// Amazon, Kongregate, IOS, Android, PSN and XboxLive.
    /// </summary>
    public enum UserOrigination { Organic, Steam, Google, Facebook, CustomId }
    /// <summary>
    /// Currency holds three codes in this stub, while the SDK enum lists a long set of ISO 4217
    /// currency codes, so SteamCurrency here can only take one of these three.
    /// </summary>
    public enum Currency { USD, EUR, GBP }
    /// <summary>
    /// TitleActivationStatus lacks the SDK's PendingSteam and RevokedSteam members.
    /// </summary>
    public enum TitleActivationStatus { None, ActivatedTitleKey, ActivatedSteam }
    public enum PushNotificationPlatform { ApplePushNotificationService, GoogleCloudMessaging }

    public partial class EmptyResponse { }

    public partial class AddFriendRequest { public string PlayFabId; public string FriendPlayFabId; public string FriendUsername; public string FriendEmail; public string FriendTitleDisplayName; }
    public partial class RemoveFriendRequest { public string PlayFabId; public string FriendPlayFabId; }
    public partial class GetFriendsListRequest { public string PlayFabId; public bool? IncludeSteamFriends; public bool? IncludeFacebookFriends; }
    public partial class GetFriendsListResult { public List<FriendInfo> Friends; }
    public partial class FriendInfo { }

    public partial class AddSharedGroupMembersRequest { public string SharedGroupId; public List<string> PlayFabIds; }
    public partial class AddSharedGroupMembersResult { }
    public partial class RemoveSharedGroupMembersRequest { public string SharedGroupId; public List<string> PlayFabIds; }
    public partial class RemoveSharedGroupMembersResult { }
    public partial class CreateSharedGroupRequest { public string SharedGroupId; }
    public partial class CreateSharedGroupResult { public string SharedGroupId; }
    public partial class DeleteSharedGroupRequest { public string SharedGroupId; }
    public partial class GetSharedGroupDataRequest { public string SharedGroupId; public List<string> Keys; public bool? GetMembers; }
    public partial class GetSharedGroupDataResult { public Dictionary<string, SharedGroupDataRecord> Data; public List<string> Members; }
    public partial class SharedGroupDataRecord { }
    public partial class UpdateSharedGroupDataRequest { public string SharedGroupId; public Dictionary<string, string> Data; public List<string> KeysToRemove; public UserDataPermission? Permission; }
    public partial class UpdateSharedGroupDataResult { }

    public partial class AddPlayerTagRequest { public string PlayFabId; public string TagName; }
    public partial class AddPlayerTagResult { }
    public partial class RemovePlayerTagRequest { public string PlayFabId; public string TagName; }
    public partial class RemovePlayerTagResult { }
    public partial class GetPlayerTagsRequest { public string PlayFabId; public string Namespace; }
    public partial class GetPlayerTagsResult { public string PlayFabId; public List<string> Tags; }

    public partial class GetAllActionGroupsRequest { }
    public partial class GetAllActionGroupsResult { public List<GetActionGroupResult> ActionGroups; }
    public partial class GetActionGroupResult { }
    public partial class GetAllSegmentsRequest { }
    public partial class GetAllSegmentsResult { public List<GetSegmentResult> Segments; }
    public partial class GetSegmentResult { }
    public partial class GetPlayersSegmentsRequest { public string PlayFabId; }
    public partial class GetPlayerSegmentsResult { public List<GetSegmentResult> Segments; }
    public partial class GetPlayersInSegmentRequest { public string SegmentId; public uint? SecondsToLive; public uint? MaxBatchSize; public string ContinuationToken; }
    public partial class GetPlayersInSegmentResult { public int ProfilesInSegment; public string ContinuationToken; public List<PlayerProfile> PlayerProfiles; }

    public partial class PlayerProfile
    {
        public string PlayerId;
        public string TitleId;
        public string DisplayName;
        public string PublisherId;
        public UserOrigination? Origination;
        public DateTime? Created;
        public DateTime? LastLogin;
        public DateTime? BannedUntil;
        public Dictionary<string, int> Statistics;
        public uint? TotalValueToDateInUSD;
        public Dictionary<string, uint> ValuesToDate;
        public List<string> Tags;
        public Dictionary<string, int> VirtualCurrencyBalances;
        /// <summary>
        /// AdCampaignAttribution, like PlayerLinkedAccount and PlayerStatistic below, has no
        /// members in this stub. The SDK classes carry attribution, linked-account and statistic
        /// values, so entries in these lists hold no data here.
        /// </summary>
        public List<AdCampaignAttribution> AdCampaignAttributions;
        public List<PushNotificationRegistration> PushNotificationRegistrations;
        public List<PlayerLinkedAccount> LinkedAccounts;
        public List<PlayerStatistic> PlayerStatistics;
    }
    public partial class AdCampaignAttribution { }
    public partial class PushNotificationRegistration { public PushNotificationPlatform? Platform; public string NotificationEndpointARN; }
    public partial class PlayerLinkedAccount { }
    public partial class PlayerStatistic { }

    public partial class BanRequest { public string PlayFabId; public string IPAddress; public string MACAddress; public string Reason; public uint? DurationInHours; }
    public partial class UpdateBanRequest { public string BanId; public DateTime? Expires; public string IPAddress; public string MACAddress; public string Reason; public bool? Permanent; public bool? Active; }
    public partial class BanInfo { }
    public partial class BanUsersRequest { public List<BanRequest> Bans; }
    public partial class BanUsersResult { public List<BanInfo> BanData; }
    public partial class GetUserBansRequest { public string PlayFabId; }
    public partial class GetUserBansResult { public List<BanInfo> BanData; }
    public partial class RevokeAllBansForUserRequest { public string PlayFabId; }
    public partial class RevokeAllBansForUserResult { public List<BanInfo> BanData; }
    public partial class RevokeBansRequest { public List<string> BanIds; }
    public partial class RevokeBansResult { public List<BanInfo> BanData; }

    public partial class DeleteUsersRequest { public List<string> PlayFabIds; public string TitleId; }
    public partial class DeleteUsersResult { }
    public partial class ReportPlayerServerRequest { public string ReporterId; public string ReporteeId; public string TitleId; public string Comment; }
    public partial class ReportPlayerServerResult { public bool Updated; public int SubmissionsRemaining; }

    public partial class GetUserAccountInfoRequest { public string PlayFabId; }
    public partial class GetUserAccountInfoResult { public UserAccountInfo UserInfo; }
    public partial class UserAccountInfo
    {
        public string PlayFabId;
        public DateTime Created;
        public string Username;
        public UserTitleInfo TitleInfo;
        public UserPrivateAccountInfo PrivateInfo;
        public UserFacebookInfo FacebookInfo;
        public UserSteamInfo SteamInfo;
        public UserGameCenterInfo GameCenterInfo;
        public UserIosDeviceInfo IosDeviceInfo;
        public UserAndroidDeviceInfo AndroidDeviceInfo;
        public UserKongregateInfo KongregateInfo;
        public UserPsnInfo PsnInfo;
        public UserGoogleInfo GoogleInfo;
        public UserXboxInfo XboxInfo;
        public UserCustomIdInfo CustomIdInfo;
    }
    public partial class UserTitleInfo { public string DisplayName; public UserOrigination? Origination; public DateTime Created; public DateTime? FirstLogin; public DateTime? LastLogin; public bool? isBanned; }
    public partial class UserPrivateAccountInfo { public string Email; }
    public partial class UserFacebookInfo { public string FacebookId; public string FullName; }
    public partial class UserSteamInfo { public string SteamId; public string SteamCountry; public Currency? SteamCurrency; public TitleActivationStatus? SteamActivationStatus; }
    public partial class UserGameCenterInfo { public string GameCenterId; }
    public partial class UserIosDeviceInfo { public string IosDeviceId; }
    public partial class UserAndroidDeviceInfo { public string AndroidDeviceId; }
    public partial class UserKongregateInfo { public string KongregateId; public string KongregateName; }
    public partial class UserPsnInfo { public string PsnAccountId; public string PsnOnlineId; }
    public partial class UserGoogleInfo { public string GoogleId; public string GoogleEmail; public string GoogleGender; public string GoogleLocale; }
    public partial class UserXboxInfo { public string XboxUserId; }
    public partial class UserCustomIdInfo { public string CustomId; }

    public partial class GetPlayFabIDsFromFacebookIDsRequest { public List<string> FacebookIDs; }
    public partial class GetPlayFabIDsFromFacebookIDsResult { public List<FacebookPlayFabIdPair> Data; }
    public partial class FacebookPlayFabIdPair { }
    public partial class GetPlayFabIDsFromSteamIDsRequest { public List<string> SteamStringIDs; }
    public partial class GetPlayFabIDsFromSteamIDsResult { public List<SteamPlayFabIdPair> Data; }
    public partial class SteamPlayFabIdPair { }

    public partial class AwardSteamAchievementItem { public string PlayFabId; public string AchievementName; public bool Result; }
    public partial class AwardSteamAchievementRequest { public List<AwardSteamAchievementItem> Achievements; }
    public partial class AwardSteamAchievementResult { public List<AwardSteamAchievementItem> AchievementResults; }
}
