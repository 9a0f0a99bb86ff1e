// Stand-in for the PlayFab SDK's admin API (players, segments, tags, statistics): one method per call
// the actions make, each handed to the one dispatcher.
using System;
using System.Collections.Generic;
using PlayFab.AdminModels;
using PlayFab.Internal;

namespace PlayFab
{
    public static partial class PlayFabAdminAPI
    {
        /// <summary>
        /// customData and extraHeaders are dropped by every method here, and nothing checks
        /// DeveloperSecretKey. The SDK's admin methods throw when that key is not set and return
        /// customData on the result. Because MakeApiCall answers at once, the callback has run by
        /// the time the call returns.
        /// </summary>
        public static void GetAllActionGroups(GetAllActionGroupsRequest request, Action<GetAllActionGroupsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/GetAllActionGroups", request, resultCallback, errorCallback);
        public static void GetAllSegments(GetAllSegmentsRequest request, Action<GetAllSegmentsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/GetAllSegments", request, resultCallback, errorCallback);
        public static void GetPlayerSegments(GetPlayersSegmentsRequest request, Action<GetPlayerSegmentsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/GetPlayerSegments", request, resultCallback, errorCallback);
        public static void GetPlayersInSegment(GetPlayersInSegmentRequest request, Action<GetPlayersInSegmentResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/GetPlayersInSegment", request, resultCallback, errorCallback);
        public static void AddPlayerTag(AddPlayerTagRequest request, Action<AddPlayerTagResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/AddPlayerTag", request, resultCallback, errorCallback);
        public static void RemovePlayerTag(RemovePlayerTagRequest request, Action<RemovePlayerTagResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/RemovePlayerTag", request, resultCallback, errorCallback);
        public static void GetPlayerTags(GetPlayerTagsRequest request, Action<GetPlayerTagsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/GetPlayerTags", request, resultCallback, errorCallback);
        public static void CreatePlayerStatisticDefinition(CreatePlayerStatisticDefinitionRequest request, Action<CreatePlayerStatisticDefinitionResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/CreatePlayerStatisticDefinition", request, resultCallback, errorCallback);
        public static void GetPlayerStatisticDefinitions(GetPlayerStatisticDefinitionsRequest request, Action<GetPlayerStatisticDefinitionsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/GetPlayerStatisticDefinitions", request, resultCallback, errorCallback);
        public static void UpdatePlayerStatisticDefinition(UpdatePlayerStatisticDefinitionRequest request, Action<UpdatePlayerStatisticDefinitionResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/UpdatePlayerStatisticDefinition", request, resultCallback, errorCallback);
        public static void GetPlayerStatisticVersions(GetPlayerStatisticVersionsRequest request, Action<GetPlayerStatisticVersionsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/GetPlayerStatisticVersions", request, resultCallback, errorCallback);
        public static void IncrementPlayerStatisticVersion(IncrementPlayerStatisticVersionRequest request, Action<IncrementPlayerStatisticVersionResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/IncrementPlayerStatisticVersion", request, resultCallback, errorCallback);
        public static void ResetCharacterStatistics(ResetCharacterStatisticsRequest request, Action<ResetCharacterStatisticsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/ResetCharacterStatistics", request, resultCallback, errorCallback);
        public static void ResetUserStatistics(ResetUserStatisticsRequest request, Action<ResetUserStatisticsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/ResetUserStatistics", request, resultCallback, errorCallback);
    }
}
