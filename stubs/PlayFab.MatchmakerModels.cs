// Stand-in for the PlayFab SDK's matchmaker API and models: the calls and members the actions use.
using System;
using System.Collections.Generic;
using PlayFab.Internal;
using PlayFab.MatchmakerModels;

namespace PlayFab
{
    public static class PlayFabMatchmakerAPI
    {
        /// <summary>
        /// Each call in this stub passes only the path, the request and both callbacks to
        /// MakeApiCall, so customData and extraHeaders are dropped. It also skips the SDK's check,
        /// which throws when no developer secret key is set.
        /// </summary>
        public static void AuthUser(AuthUserRequest request, Action<AuthUserResponse> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Matchmaker/AuthUser", request, resultCallback, errorCallback);
        public static void UserInfo(UserInfoRequest request, Action<UserInfoResponse> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Matchmaker/UserInfo", request, resultCallback, errorCallback);
        public static void PlayerJoined(PlayerJoinedRequest request, Action<PlayerJoinedResponse> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Matchmaker/PlayerJoined", request, resultCallback, errorCallback);
        public static void PlayerLeft(PlayerLeftRequest request, Action<PlayerLeftResponse> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Matchmaker/PlayerLeft", request, resultCallback, errorCallback);
        public static void StartGame(StartGameRequest request, Action<StartGameResponse> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Matchmaker/StartGame", request, resultCallback, errorCallback);
    }
}

namespace PlayFab.MatchmakerModels
{
    /// <summary>
    /// Region lists three data centres in this stub, while the SDK enum names more, such as
    /// Singapore and Japan.
    /// </summary>
    public enum Region { USCentral, USEast, EUWest }

    public class AuthUserRequest { public string AuthorizationTicket; }
    public class AuthUserResponse { public bool Authorized; public string PlayFabId; }

    public class UserInfoRequest { public string PlayFabId; public int MinCatalogVersion; }
    public class UserInfoResponse
    {
        public string PlayFabId;
        public string Username;
        public string TitleDisplayName;
        public List<ItemInstance> Inventory;
        public Dictionary<string, int> VirtualCurrency;
        public Dictionary<string, VirtualCurrencyRechargeTime> VirtualCurrencyRechargeTimes;
        public bool IsDeveloper;
        public string SteamId;
    }

    public class ItemInstance { }
    public class VirtualCurrencyRechargeTime { }

    public class PlayerJoinedRequest { public string LobbyId; public string PlayFabId; }
    public class PlayerJoinedResponse { }

    public class PlayerLeftRequest { public string LobbyId; public string PlayFabId; }
    public class PlayerLeftResponse { }

    public class StartGameRequest
    {
        public string Build;
        public Region Region;
        public string GameMode;
        public string CustomCommandLineData;
        public string ExternalMatchmakerEventEndpoint;
    }
    public class StartGameResponse { public string GameID; public string ServerHostname; public uint ServerPort; }
}
