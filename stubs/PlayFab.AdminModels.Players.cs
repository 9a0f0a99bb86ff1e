// Stand-in for the PlayFab SDK's admin models (players, segments, tags, statistics): the classes, members and enums the actions use.
using System;
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    /// <summary>
    /// This stub's LoginIdentityProvider has only four members, while the SDK's enum lists many
    /// more sign-in providers, so those providers cannot be expressed here.
    /// </summary>
    public enum LoginIdentityProvider { Unknown, PlayFab, Custom, Facebook }
    public enum PushNotificationPlatform { ApplePushNotificationService, GoogleCloudMessaging }
    public enum StatisticResetIntervalOption { Never, Hour, Day, Week, Month }
    public enum StatisticAggregationMethod { Last, Min, Max, Sum }

    public partial class PlayerProfile
    {
        public string PlayerId;
        public string TitleId;
        public string DisplayName;
        public string PublisherId;
        public LoginIdentityProvider? Origination;
        public DateTime? Created;
        public DateTime? LastLogin;
        public DateTime? BannedUntil;
        public Dictionary<string, int> Statistics;
        public uint? TotalValueToDateInUSD;
        public Dictionary<string, uint> ValuesToDate;
        public List<string> Tags;
        public Dictionary<string, int> VirtualCurrencyBalances;
        public List<AdCampaignAttribution> AdCampaignAttributions;
        public List<PushNotificationRegistration> PushNotificationRegistrations;
        public List<PlayerLinkedAccount> LinkedAccounts;
        public List<PlayerStatistic> PlayerStatistics;
    }

    public partial class AdCampaignAttribution { public string Platform; public string CampaignId; public DateTime AttributedAt; }
    public partial class PlayerLinkedAccount { public LoginIdentityProvider? Platform; public string PlatformUserId; public string Username; public string Email; }
    public partial class PushNotificationRegistration { public PushNotificationPlatform? Platform; public string NotificationEndpointARN; }
    public partial class PlayerStatistic { public string Id; public string Name; public int StatisticValue; public int StatisticVersion; }

    public partial class GetAllActionGroupsRequest { }
    public partial class GetAllActionGroupsResult { public List<GetActionGroupResult> ActionGroups; }
    public partial class GetActionGroupResult { public string Id; public string Name; }

    public partial class GetAllSegmentsRequest { }
    public partial class GetAllSegmentsResult { public List<GetSegmentResult> Segments; }
    public partial class GetSegmentResult { public string Id; public string Name; public string ABTestParent; }
    public partial class GetPlayersSegmentsRequest { public string PlayFabId; }
    public partial class GetPlayerSegmentsResult { public List<GetSegmentResult> Segments; }

    public partial class GetPlayersInSegmentRequest { public string SegmentId; public uint? SecondsToLive; public uint? MaxBatchSize; public string ContinuationToken; }
    public partial class GetPlayersInSegmentResult { public int ProfilesInSegment; public string ContinuationToken; public List<PlayerProfile> PlayerProfiles; }

    public partial class AddPlayerTagRequest { public string PlayFabId; public string TagName; }
    public partial class AddPlayerTagResult { }
    public partial class RemovePlayerTagRequest { public string PlayFabId; public string TagName; }
    public partial class RemovePlayerTagResult { }
    public partial class GetPlayerTagsRequest { public string PlayFabId; public string Namespace; }
    public partial class GetPlayerTagsResult { public string PlayFabId; public List<string> Tags; }

    public partial class PlayerStatisticDefinition { public string StatisticName; public uint CurrentVersion; public StatisticResetIntervalOption? VersionChangeInterval; public StatisticAggregationMethod? AggregationMethod; }
    public partial class CreatePlayerStatisticDefinitionRequest { public string StatisticName; public StatisticResetIntervalOption? VersionChangeInterval; public StatisticAggregationMethod? AggregationMethod; }
    public partial class CreatePlayerStatisticDefinitionResult { public PlayerStatisticDefinition Statistic; }
    public partial class UpdatePlayerStatisticDefinitionRequest { public string StatisticName; public StatisticResetIntervalOption? VersionChangeInterval; public StatisticAggregationMethod? AggregationMethod; }
    public partial class UpdatePlayerStatisticDefinitionResult { public PlayerStatisticDefinition Statistic; }
    public partial class GetPlayerStatisticDefinitionsRequest { }
    public partial class GetPlayerStatisticDefinitionsResult { public List<PlayerStatisticDefinition> Statistics; }

    public partial class PlayerStatisticVersion { }
    public partial class GetPlayerStatisticVersionsRequest { public string StatisticName; }
    public partial class GetPlayerStatisticVersionsResult { public List<PlayerStatisticVersion> StatisticVersions; }
    public partial class IncrementPlayerStatisticVersionRequest { public string StatisticName; }
    public partial class IncrementPlayerStatisticVersionResult { public PlayerStatisticVersion StatisticVersion; }

    public partial class ResetCharacterStatisticsRequest { public string PlayFabId; public string CharacterId; }
    public partial class ResetCharacterStatisticsResult { }
    public partial class ResetUserStatisticsRequest { public string PlayFabId; }
    public partial class ResetUserStatisticsResult { }
}
