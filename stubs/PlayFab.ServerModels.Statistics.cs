// Stand-in for the PlayFab SDK's server models: statistics, leaderboards, game servers, matchmaker.
using System;
using System.Collections.Generic;

namespace PlayFab.ServerModels
{
    public enum StatisticVersionArchivalStatus { NotScheduled, Scheduled, Queued, InProgress, Complete }
    /// <summary>
    /// The SDK's Region enum has more members than these three, among them Singapore, Japan, Brazil
    /// and Australia.
    /// </summary>
    public enum Region { USCentral, USEast, EUWest }
    public enum GameInstanceState { Open, Closed }
    public enum PlayerConnectionState { Unassigned, Connecting, Participating, Participated }

    public partial class GetCharacterStatisticsRequest { public string PlayFabId; public string CharacterId; }
    public partial class GetCharacterStatisticsResult { public Dictionary<string, int> CharacterStatistics; }

    public partial class CharacterLeaderboardEntry { }
    public partial class PlayerLeaderboardEntry { }
    public partial class GetCharacterLeaderboardRequest { public string CharacterId; public string StatisticName; public int StartPosition; public int? MaxResultsCount; public string CharacterType; }
    public partial class GetCharacterLeaderboardResult { public List<CharacterLeaderboardEntry> Leaderboard; }
    public partial class GetFriendLeaderboardRequest { public string PlayFabId; public string StatisticName; public int StartPosition; public int MaxResultsCount; public bool? IncludeSteamFriends; public bool? IncludeFacebookFriends; }
    public partial class GetLeaderboardRequest { public string StatisticName; public int StartPosition; public int MaxResultsCount; }
    public partial class GetLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard; }
    public partial class GetLeaderboardAroundCharacterRequest { public string StatisticName; public string PlayFabId; public string CharacterId; public string CharacterType; public int? MaxResultsCount; }
    public partial class GetLeaderboardAroundCharacterResult { public List<CharacterLeaderboardEntry> Leaderboard; }
    public partial class GetLeaderboardForUsersCharactersRequest { public string StatisticName; public string PlayFabId; public int MaxResultsCount; }
    public partial class GetLeaderboardForUsersCharactersResult { public List<CharacterLeaderboardEntry> Leaderboard; }

    public partial class PlayerStatistic { public string Id; public string Name; public int StatisticValue; public int StatisticVersion; }
    public partial class PlayerStatisticVersion { public string StatisticName; public uint Version; public DateTime? ScheduledActivationTime; public DateTime ActivationTime; public DateTime? ScheduledDeactivationTime; public DateTime? DeactivationTime; public StatisticVersionArchivalStatus? ArchivalStatus; public string ArchiveDownloadUrl; }
    public partial class StatisticValue { public string StatisticName; public int Value; public uint Version; }
    public partial class StatisticUpdate { public string StatisticName; public uint? Version; public int Value; }
    public partial class StatisticNameVersion { public string StatisticName; public uint Version; }
    public partial class UpdatePlayerStatisticsRequest { public string PlayFabId; public List<StatisticUpdate> Statistics; }
    public partial class UpdatePlayerStatisticsResult { }

    public partial class DeregisterGameRequest { public string LobbyId; }
    public partial class DeregisterGameResponse { }
    public partial class RegisterGameRequest { public string ServerHost; public string ServerPort; public string Build; public Region Region; public string GameMode; public Dictionary<string, string> Tags; }
    public partial class RegisterGameResponse { }
    public partial class RefreshGameServerInstanceHeartbeatRequest { public string LobbyId; }
    public partial class RefreshGameServerInstanceHeartbeatResult { }
    public partial class SetGameServerInstanceDataRequest { public string LobbyId; public string GameServerData; }
    public partial class SetGameServerInstanceDataResult { }
    public partial class SetGameServerInstanceStateRequest { public string LobbyId; public GameInstanceState State; }
    public partial class SetGameServerInstanceStateResult { }
    public partial class SetGameServerInstanceTagsRequest { public string LobbyId; public Dictionary<string, string> Tags; }
    public partial class SetGameServerInstanceTagsResult { }
    public partial class NotifyMatchmakerPlayerLeftRequest { public string LobbyId; public string PlayFabId; }
    public partial class NotifyMatchmakerPlayerLeftResult { public PlayerConnectionState? PlayerState; }
    public partial class UserAccountInfo { }
    public partial class RedeemMatchmakerTicketRequest { public string Ticket; public string LobbyId; }
    public partial class RedeemMatchmakerTicketResult { public bool TicketIsValid; public UserAccountInfo UserInfo; }
}
