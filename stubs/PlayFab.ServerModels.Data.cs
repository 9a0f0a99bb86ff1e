// Stand-in for the PlayFab SDK's server models: the classes, members and enums the actions use.
using System;
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public enum CloudScriptRevisionOption { Live, Latest, Specific }

    public partial class SendPushNotificationRequest { public string Recipient; public string Message; public string Subject; }
    public partial class SendPushNotificationResult { }

    public partial class UpdateBanRequest { }
    public partial class BanInfo { }
    public partial class UpdateBansRequest { public List<UpdateBanRequest> Bans; }
    public partial class UpdateBansResult { public List<BanInfo> BanData; }

    public partial class WriteServerCharacterEventRequest { public string PlayFabId; public string CharacterId; public string EventName; public DateTime? Timestamp; public Dictionary<string, object> Body; }
    public partial class WriteServerPlayerEventRequest { public string PlayFabId; public string EventName; public DateTime? Timestamp; public Dictionary<string, object> Body; }
    public partial class WriteTitleEventRequest { public string EventName; public DateTime? Timestamp; public Dictionary<string, object> Body; }
    public partial class WriteEventResponse { public string EventId; }

    public partial class AuthenticateSessionTicketRequest { public string SessionTicket; }
    public partial class AuthenticateSessionTicketResult { }

    public partial class UserDataRecord { }
    public partial class GetCharacterDataRequest { public string CharacterId; public string PlayFabId; public List<string> Keys; public uint? IfChangedFromDataVersion; }
    public partial class GetCharacterDataResult { public string CharacterId; public Dictionary<string, UserDataRecord> Data; public uint DataVersion; }

    public partial class PlayerLeaderboardEntry { }
    public partial class GetLeaderboardAroundUserRequest { public string StatisticName; public string PlayFabId; public int? MaxResultsCount; }
    public partial class GetLeaderboardAroundUserResult { public List<PlayerLeaderboardEntry> Leaderboard; }

    public partial class GetPlayerCombinedInfoRequestParams { }
    public partial class GetPlayerCombinedInfoResultPayload { }
    public partial class GetPlayerCombinedInfoRequest { public string PlayFabId; public GetPlayerCombinedInfoRequestParams InfoRequestParameters; }
    public partial class GetPlayerCombinedInfoResult { public string PlayFabId; public GetPlayerCombinedInfoResultPayload InfoResultPayload; }

    public partial class PlayerStatisticVersion { }
    public partial class GetPlayerStatisticVersionsRequest { public string StatisticName; }
    public partial class GetPlayerStatisticVersionsResult { public List<PlayerStatisticVersion> StatisticVersions; }

    public partial class StatisticNameVersion { }
    public partial class StatisticValue { }
    public partial class GetPlayerStatisticsRequest { public string PlayFabId; public List<string> StatisticNames; public List<StatisticNameVersion> StatisticNameVersions; }
    public partial class GetPlayerStatisticsResult { public string PlayFabId; public List<StatisticValue> Statistics; }

    public partial class GetUserDataRequest { public List<string> Keys; public string PlayFabId; public uint? IfChangedFromDataVersion; }
    public partial class GetUserDataResult { public string PlayFabId; public Dictionary<string, UserDataRecord> Data; public uint DataVersion; }

    public partial class UpdateUserDataRequest { public string PlayFabId; public Dictionary<string, string> Data; public List<string> KeysToRemove; public UserDataPermission? Permission; }
    public partial class UpdateUserInternalDataRequest { public string PlayFabId; public Dictionary<string, string> Data; public List<string> KeysToRemove; }
    public partial class UpdateUserDataResult { public uint DataVersion; }

    public partial class GetPublisherDataRequest { public List<string> Keys; }
    public partial class GetPublisherDataResult { public Dictionary<string, string> Data; }

    public partial class GetTitleDataRequest { public List<string> Keys; }
    public partial class GetTitleDataResult { public Dictionary<string, string> Data; }

    public partial class TitleNewsItem { }
    public partial class GetTitleNewsRequest { public int? Count; }
    public partial class GetTitleNewsResult { public List<TitleNewsItem> News; }

    public partial class GetTimeRequest { }
    public partial class GetTimeResult { public DateTime Time; }

    public partial class ExecuteCloudScriptServerRequest { public string FunctionName; public string PlayFabId; public object FunctionParameter; public CloudScriptRevisionOption? RevisionSelection; public int? SpecificRevision; public bool? GeneratePlayStreamEvent; }
    public partial class LogStatement { public string Level; public string Message; public object Data; }
    public partial class ScriptExecutionError { public string StackTrace; }
    public partial class ExecuteCloudScriptResult { public string FunctionName; public int Revision; public object FunctionResult; public List<LogStatement> Logs; public double ExecutionTimeSeconds; public uint MemoryConsumedBytes; public int APIRequestsIssued; public int HttpRequestsIssued; public ScriptExecutionError Error; }

    public partial class GetContentDownloadUrlRequest { public string Key; public string HttpMethod; public bool? ThruCDN; }
    public partial class GetContentDownloadUrlResult { public string URL; }
}
