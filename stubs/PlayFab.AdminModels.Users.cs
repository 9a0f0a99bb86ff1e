// Stand-in for the PlayFab SDK's admin models (user accounts, user data, bans): the classes, members and enums the actions use.
using System;
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    /// <summary>
    /// UserOrigination here has only four members, while the SDK's enum lists many more origination
    /// sources.
    /// </summary>
    public enum UserOrigination { Organic, Steam, Google, CustomId }
    /// <summary>
    /// The SDK's Currency enum lists many ISO currency codes in alphabetical order, so USD is not
    /// its first member. The numbers behind these three members therefore differ from the SDK's.
    /// </summary>
    public enum Currency { USD, EUR, GBP }
    public enum TitleActivationStatus { None, ActivatedTitleKey, PendingSteam, ActivatedSteam, RevokedSteam }

    public partial class LookupUserAccountInfoRequest { public string PlayFabId; public string Username; public string Email; public string TitleDisplayName; }
    public partial class LookupUserAccountInfoResult { public UserAccountInfo UserInfo; }

    public partial class UserAccountInfo
    {
        public string PlayFabId;
        public DateTime Created;
        public string Username;
        /// <summary>
        /// This stub's admin UserTitleInfo declares Origination, FirstLogin and LastLogin as
        /// non-nullable, unlike the SDK's, so an absent value reads as the type's default instead
        /// of null.
        /// </summary>
        public UserTitleInfo TitleInfo;
        public UserPrivateAccountInfo PrivateInfo;
        public UserFacebookInfo FacebookInfo;
        /// <summary>
        /// This stub's admin UserSteamInfo declares SteamCurrency and SteamActivationStatus as
        /// non-nullable, unlike the SDK's nullable fields, so a missing value reads as the first
        /// enum member.
        /// </summary>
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

    public partial class UserTitleInfo { public string DisplayName; public UserOrigination Origination; public DateTime Created; public DateTime FirstLogin; public DateTime LastLogin; public bool? isBanned; }
    public partial class UserPrivateAccountInfo { public string Email; }
    public partial class UserFacebookInfo { public string FacebookId; public string FullName; }
    public partial class UserSteamInfo { public string SteamId; public string SteamCountry; public Currency SteamCurrency; public TitleActivationStatus SteamActivationStatus; }
    public partial class UserGameCenterInfo { public string GameCenterId; }
    public partial class UserIosDeviceInfo { public string IosDeviceId; }
    public partial class UserAndroidDeviceInfo { public string AndroidDeviceId; }
    public partial class UserKongregateInfo { public string KongregateId; public string KongregateName; }
    public partial class UserTwitchInfo { public string TwitchId; public string TwitchUserName; }
    public partial class UserPsnInfo { public string PsnAccountId; public string PsnOnlineId; }
    public partial class UserGoogleInfo { public string GoogleId; public string GoogleEmail; public string GoogleGender; public string GoogleLocale; }
    public partial class UserXboxInfo { public string XboxUserId; }
    public partial class UserCustomIdInfo { public string CustomId; }

    public partial class UpdateUserTitleDisplayNameRequest { public string PlayFabId; public string DisplayName; }
    public partial class UpdateUserTitleDisplayNameResult { public string DisplayName; }

    public partial class SendAccountRecoveryEmailRequest { public string Email; }
    public partial class SendAccountRecoveryEmailResult { }

    public partial class UserCredentials { public string Username; public string Password; }
    public partial class ResetUsersRequest { public List<UserCredentials> Users; }
    public partial class ResetUsersResult { }

    public partial class DeleteUsersRequest { public List<string> PlayFabIds; public string TitleId; }
    public partial class DeleteUsersResult { }

    public partial class BanRequest { }
    public partial class UpdateBanRequest { }
    public partial class BanInfo { }
    public partial class BanUsersRequest { public List<BanRequest> Bans; }
    public partial class BanUsersResult { public List<BanInfo> BanData; }
    public partial class UpdateBansRequest { public List<UpdateBanRequest> Bans; }
    public partial class UpdateBansResult { public List<BanInfo> BanData; }
    public partial class GetUserBansRequest { public string PlayFabId; }
    public partial class GetUserBansResult { public List<BanInfo> BanData; }
    public partial class RevokeAllBansForUserRequest { public string PlayFabId; }
    public partial class RevokeAllBansForUserResult { public List<BanInfo> BanData; }
    public partial class RevokeBansRequest { public List<string> BanIds; }
    public partial class RevokeBansResult { public List<BanInfo> BanData; }

    public partial class UserDataRecord { }
    public partial class GetUserDataRequest { public string PlayFabId; public List<string> Keys; public uint IfChangedFromDataVersion; }
    public partial class GetUserDataResult { public string PlayFabId; public Dictionary<string, UserDataRecord> Data; public uint DataVersion; }
    public partial class UpdateUserDataRequest { public string PlayFabId; public Dictionary<string, string> Data; public List<string> KeysToRemove; public UserDataPermission Permission; }
    public partial class UpdateUserInternalDataRequest { public string PlayFabId; public Dictionary<string, string> Data; public List<string> KeysToRemove; }
    public partial class UpdateUserDataResult { public uint DataVersion; }
}
