// Stand-in for the PlayFab SDK's client models (characters, statistics, leaderboards, game servers
// and matchmaking): the classes, members and enums the actions use.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public enum StatisticVersionArchivalStatus { NotScheduled, Scheduled, Queued, InProgress, Complete }
    /// <summary>
    /// The SDK's Region enum also has Brazil and Australia after Japan, so those regions cannot be
    /// requested or reported through this stub.
    /// </summary>
    public enum Region { USCentral, USEast, EUWest, Singapore, Japan }
    /// <summary>
    /// The SDK's MatchmakeStatus also has NoAvailableSlots and SessionClosed, which this stub
    /// lacks, so a matchmaking result here can only report these three states.
    /// </summary>
    public enum MatchmakeStatus { Complete, Waiting, GameNotFound }

    public partial class CharacterResult { public string CharacterId; public string CharacterName; public string CharacterType; }
    public partial class UserDataRecord { }
    public partial class ItemInstance { }
    public partial class VirtualCurrencyRechargeTime { }
    public partial class CharacterLeaderboardEntry { }
    public partial class PlayerLeaderboardEntry { public string PlayFabId; public string DisplayName; public int StatValue; public int Position; }
    public partial class StatisticNameVersion { }
    public partial class StatisticValue { public string StatisticName; public int Value; public uint Version; }
    public partial class StatisticUpdate { public string StatisticName; public uint? Version; public int Value; }
    public partial class PlayerStatisticVersion { public string StatisticName; public uint Version; public DateTime? ScheduledActivationTime; public DateTime ActivationTime; public DateTime? ScheduledDeactivationTime; public DateTime? DeactivationTime; public StatisticVersionArchivalStatus? ArchivalStatus; public string ArchiveDownloadUrl; }
    public partial class GameInfo { public Region? Region; public string LobbyID; public string BuildVersion; public string GameMode; public string StatisticName; public int? MaxPlayers; public uint RunTime; public string GameServerState; public List<string> PlayerUserIds; }
    public partial class RegionInfo { }

    public partial class ListUsersCharactersRequest { public string PlayFabId; }
    public partial class ListUsersCharactersResult { public List<CharacterResult> Characters; }
    public partial class GrantCharacterToUserRequest { public string ItemId; public string CharacterName; public string CatalogVersion; }
    public partial class GrantCharacterToUserResult { public string CharacterId; public string CharacterType; public bool Result; }
    public partial class GetCharacterDataRequest { public string CharacterId; public string PlayFabId; public List<string> Keys; public uint? IfChangedFromDataVersion; }
    public partial class GetCharacterDataResult { public string CharacterId; public Dictionary<string, UserDataRecord> Data; public uint DataVersion; }
    public partial class UpdateCharacterDataRequest { public string CharacterId; public Dictionary<string, string> Data; public List<string> KeysToRemove; public UserDataPermission? Permission; }
    public partial class UpdateCharacterDataResult { public uint DataVersion; }
    public partial class GetCharacterInventoryRequest { public string CharacterId; public string CatalogVersion; }
    public partial class GetCharacterInventoryResult { public string CharacterId; public List<ItemInstance> Inventory; public Dictionary<string, int> VirtualCurrency; public Dictionary<string, VirtualCurrencyRechargeTime> VirtualCurrencyRechargeTimes; }
    public partial class GetCharacterStatisticsRequest { public string CharacterId; }
    public partial class GetCharacterStatisticsResult { public Dictionary<string, int> CharacterStatistics; }
    public partial class UpdateCharacterStatisticsRequest { public string CharacterId; public Dictionary<string, int> CharacterStatistics; }
    public partial class UpdateCharacterStatisticsResult { }

    public partial class GetCharacterLeaderboardRequest { public string StatisticName; public int StartPosition; public int? MaxResultsCount; public string CharacterType; }
    public partial class GetCharacterLeaderboardResult { public List<CharacterLeaderboardEntry> Leaderboard; }
    public partial class GetLeaderboardRequest { public string StatisticName; public int StartPosition; public int? MaxResultsCount; }
    public partial class GetLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard; }
    public partial class GetLeaderboardAroundCharacterRequest { public string StatisticName; public string CharacterId; public string CharacterType; public int? MaxResultsCount; }
    public partial class GetLeaderboardAroundCharacterResult { public List<CharacterLeaderboardEntry> Leaderboard; }
    public partial class GetLeaderboardAroundPlayerRequest { public string PlayFabId; public string StatisticName; public int? MaxResultsCount; }
    public partial class GetLeaderboardAroundPlayerResult { public List<PlayerLeaderboardEntry> Leaderboard; }
    public partial class GetLeaderboardForUsersCharactersRequest { public string StatisticName; public int? MaxResultsCount; }
    public partial class GetLeaderboardForUsersCharactersResult { public List<CharacterLeaderboardEntry> Leaderboard; }
    public partial class GetFriendLeaderboardRequest { public string StatisticName; public int StartPosition; public int? MaxResultsCount; public bool? IncludeSteamFriends; public bool? IncludeFacebookFriends; }
    public partial class GetFriendLeaderboardAroundPlayerRequest { public string StatisticName; public int? MaxResultsCount; public string PlayFabId; public bool? IncludeSteamFriends; public bool? IncludeFacebookFriends; }
    public partial class GetFriendLeaderboardAroundPlayerResult { public List<PlayerLeaderboardEntry> Leaderboard; }

    public partial class GetPlayerStatisticsRequest { public List<string> StatisticNames; public List<StatisticNameVersion> StatisticNameVersions; }
    public partial class GetPlayerStatisticsResult { public List<StatisticValue> Statistics; }
    public partial class UpdatePlayerStatisticsRequest { public List<StatisticUpdate> Statistics; }
    public partial class UpdatePlayerStatisticsResult { }
    public partial class GetPlayerStatisticVersionsRequest { public string StatisticName; }
    public partial class GetPlayerStatisticVersionsResult { public List<PlayerStatisticVersion> StatisticVersions; }

    public partial class CurrentGamesRequest { public Region? Region; public string BuildVersion; public string GameMode; public string StatisticName; }
    public partial class CurrentGamesResult { public List<GameInfo> Games; public int PlayerCount; public int GameCount; }
    public partial class GameServerRegionsRequest { public string BuildVersion; public string TitleId; }
    public partial class GameServerRegionsResult { public List<RegionInfo> Regions; }
    public partial class MatchmakeRequest { public Region? Region; public string BuildVersion; public string GameMode; public string StatisticName; public string LobbyId; public string CharacterId; }
    public partial class MatchmakeResult { public string LobbyID; public string ServerHostname; public int? ServerPort; public string Ticket; public string Expires; public int? PollWaitTimeMS; public MatchmakeStatus? Status; }
    public partial class StartGameRequest { public Region? Region; public string BuildVersion; public string GameMode; public string StatisticName; public string CharacterId; public string CustomCommandLineData; }
    public partial class StartGameResult { public string LobbyID; public string ServerHostname; public int? ServerPort; public string Ticket; public string Expires; public string Password; }
}
