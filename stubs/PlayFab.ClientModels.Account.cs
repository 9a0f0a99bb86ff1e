// Stand-in for the PlayFab SDK's client models (account, data, friends, shared groups, news, cloud script, combined info): the classes, members and enums the actions use.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public enum CloudScriptRevisionOption { Live, Latest, Specific }
    /// <summary>
    /// This client UserOrigination has only two members, while the SDK's enum lists many more
    /// origination sources.
    /// </summary>
    public enum UserOrigination { Organic, Steam }
    /// <summary>
    /// The SDK's Currency enum lists many ISO codes alphabetically, so the numbers behind USD and
    /// EUR here differ from the SDK's.
    /// </summary>
    public enum Currency { USD, EUR }
    /// <summary>
    /// Only None and ActivatedSteam are here, so ActivatedSteam is 1. The SDK's enum places
    /// ActivatedTitleKey and PendingSteam before it and RevokedSteam after it.
    /// </summary>
    public enum TitleActivationStatus { None, ActivatedSteam }

    public partial class AddFriendRequest { public string FriendPlayFabId; public string FriendUsername; public string FriendEmail; public string FriendTitleDisplayName; }
    public partial class AddFriendResult { public bool Created; }
    public partial class RemoveFriendRequest { public string FriendPlayFabId; }
    public partial class RemoveFriendResult { }
    public partial class SetFriendTagsRequest { public string FriendPlayFabId; public List<string> Tags; }
    public partial class SetFriendTagsResult { }
    public partial class GetFriendsListRequest { public bool? IncludeSteamFriends; public bool? IncludeFacebookFriends; }
    public partial class GetFriendsListResult { public List<FriendInfo> Friends; }
    public partial class FriendInfo { }

    public partial class AddSharedGroupMembersRequest { public string SharedGroupId; public List<string> PlayFabIds; }
    public partial class AddSharedGroupMembersResult { }
    public partial class RemoveSharedGroupMembersRequest { public string SharedGroupId; public List<string> PlayFabIds; }
    public partial class RemoveSharedGroupMembersResult { }
    public partial class CreateSharedGroupRequest { public string SharedGroupId; }
    public partial class CreateSharedGroupResult { public string SharedGroupId; }
    public partial class GetSharedGroupDataRequest { public string SharedGroupId; public List<string> Keys; public bool? GetMembers; }
    public partial class GetSharedGroupDataResult { public Dictionary<string, SharedGroupDataRecord> Data; public List<string> Members; }
    public partial class SharedGroupDataRecord { public string Value; public string LastUpdatedBy; public DateTime LastUpdated; public UserDataPermission Permission; }
    public partial class UpdateSharedGroupDataRequest { public string SharedGroupId; public Dictionary<string, string> Data; public List<string> KeysToRemove; public UserDataPermission? Permission; }
    public partial class UpdateSharedGroupDataResult { }

    public partial class GetAccountInfoRequest { public string PlayFabId; public string Username; public string Email; public string TitleDisplayName; }
    public partial class GetAccountInfoResult { public UserAccountInfo AccountInfo; }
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
        public UserTwitchInfo TwitchInfo;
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
    public partial class UserTwitchInfo { public string TwitchId; public string TwitchUserName; }
    public partial class UserPsnInfo { public string PsnAccountId; public string PsnOnlineId; }
    public partial class UserGoogleInfo { public string GoogleId; public string GoogleEmail; public string GoogleGender; public string GoogleLocale; }
    public partial class UserXboxInfo { public string XboxUserId; }
    public partial class UserCustomIdInfo { public string CustomId; }

    public partial class GetPlayFabIDsFromFacebookIDsRequest { public List<string> FacebookIDs; }
    public partial class GetPlayFabIDsFromFacebookIDsResult { public List<FacebookPlayFabIdPair> Data; }
    public partial class FacebookPlayFabIdPair { public string PlayFabId; }
    public partial class GetPlayFabIDsFromGameCenterIDsRequest { public List<string> GameCenterIDs; }
    public partial class GetPlayFabIDsFromGameCenterIDsResult { public List<GameCenterPlayFabIdPair> Data; }
    public partial class GameCenterPlayFabIdPair { public string PlayFabId; }
    public partial class GetPlayFabIDsFromGoogleIDsRequest { public List<string> GoogleIDs; }
    public partial class GetPlayFabIDsFromGoogleIDsResult { public List<GooglePlayFabIdPair> Data; }
    public partial class GooglePlayFabIdPair { public string PlayFabId; }
    public partial class GetPlayFabIDsFromKongregateIDsRequest { public List<string> KongregateIDs; }
    public partial class GetPlayFabIDsFromKongregateIDsResult { public List<KongregatePlayFabIdPair> Data; }
    public partial class KongregatePlayFabIdPair { public string PlayFabId; }
    public partial class GetPlayFabIDsFromSteamIDsRequest { public List<string> SteamStringIDs; }
    public partial class GetPlayFabIDsFromSteamIDsResult { public List<SteamPlayFabIdPair> Data; }
    public partial class SteamPlayFabIdPair { public string PlayFabId; }

    public partial class GetUserDataRequest { public List<string> Keys; public string PlayFabId; public uint? IfChangedFromDataVersion; }
    public partial class GetUserDataResult { public Dictionary<string, UserDataRecord> Data; public uint DataVersion; }
    public partial class UserDataRecord { public string Value; public DateTime LastUpdated; public UserDataPermission Permission; }
    public partial class UpdateUserDataRequest { public Dictionary<string, string> Data; public List<string> KeysToRemove; public UserDataPermission? Permission; }
    public partial class UpdateUserDataResult { public uint DataVersion; }
    public partial class GetPublisherDataRequest { public List<string> Keys; }
    public partial class GetPublisherDataResult { public Dictionary<string, string> Data; }
    public partial class GetTitleDataRequest { public List<string> Keys; }
    public partial class GetTitleDataResult { public Dictionary<string, string> Data; }
    public partial class GetTimeRequest { }
    public partial class GetTimeResult { public DateTime Time; }
    public partial class GetTitleNewsRequest { public int? Count; }
    public partial class GetTitleNewsResult { public List<TitleNewsItem> News; }
    public partial class TitleNewsItem { public DateTime Timestamp; public string NewsId; public string Title; public string Body; }

    public partial class ExecuteCloudScriptRequest { public string FunctionName; public object FunctionParameter; public CloudScriptRevisionOption? RevisionSelection; public int? SpecificRevision; public bool? GeneratePlayStreamEvent; }
    public partial class ExecuteCloudScriptResult
    {
        public string FunctionName;
        public int Revision;
        public object FunctionResult;
        public List<LogStatement> Logs;
        public double ExecutionTimeSeconds;
        public uint MemoryConsumedBytes;
        public int APIRequestsIssued;
        public int HttpRequestsIssued;
        public ScriptExecutionError Error;
    }
    public partial class LogStatement { public string Level; public string Message; public object Data; }
    public partial class ScriptExecutionError { public string StackTrace; }

    public partial class GetContentDownloadUrlRequest { public string Key; public string HttpMethod; public bool? ThruCDN; }
    public partial class GetContentDownloadUrlResult { public string URL; }
    public partial class RegisterForIOSPushNotificationRequest { public string DeviceToken; public bool? SendPushNotificationConfirmation; public string ConfirmationMessage; }
    public partial class RegisterForIOSPushNotificationResult { }
    public partial class GetPlayerTagsRequest { public string PlayFabId; public string Namespace; }
    public partial class GetPlayerTagsResult { public string PlayFabId; public List<string> Tags; }

    public partial class GetPlayerCombinedInfoRequest { public string PlayFabId; public GetPlayerCombinedInfoRequestParams InfoRequestParameters; }
    public partial class GetPlayerCombinedInfoResult { public string PlayFabId; public GetPlayerCombinedInfoResultPayload InfoResultPayload; }
    public partial class GetPlayerCombinedInfoRequestParams
    {
        public bool GetUserAccountInfo;
        public bool GetUserInventory;
        public bool GetUserVirtualCurrency;
        public bool GetUserData;
        public List<string> UserDataKeys;
        public bool GetUserReadOnlyData;
        public List<string> UserReadOnlyDataKeys;
        public bool GetCharacterInventories;
        public bool GetCharacterList;
        public bool GetTitleData;
        public List<string> TitleDataKeys;
        public bool GetPlayerStatistics;
        public List<string> PlayerStatisticNames;
    }
    public partial class GetPlayerCombinedInfoResultPayload
    {
        public UserAccountInfo AccountInfo;
        /// <summary>
        /// ItemInstance is empty in this stub, unlike the SDK class with item and instance ids and
        /// other item fields, so inventory entries carry no data here.
        /// </summary>
        public List<ItemInstance> UserInventory;
        public Dictionary<string, int> UserVirtualCurrency;
        /// <summary>
        /// VirtualCurrencyRechargeTime is empty in this stub, while the SDK class carries the
        /// recharge time and limit for each currency.
        /// </summary>
        public Dictionary<string, VirtualCurrencyRechargeTime> UserVirtualCurrencyRechargeTimes;
        public Dictionary<string, UserDataRecord> UserData;
        public uint UserDataVersion;
        public Dictionary<string, UserDataRecord> UserReadOnlyData;
        public uint UserReadOnlyDataVersion;
        public List<CharacterResult> CharacterList;
        /// <summary>
        /// CharacterInventory is empty in this stub, unlike the SDK class, which carries a
        /// character id and that character's item list.
        /// </summary>
        public List<CharacterInventory> CharacterInventories;
        public Dictionary<string, string> TitleData;
        public List<StatisticValue> PlayerStatistics;
    }
    public partial class ItemInstance { }
    public partial class VirtualCurrencyRechargeTime { }
    public partial class CharacterResult { }
    public partial class CharacterInventory { }
    public partial class StatisticValue { }
}
