// Stand-in for the PlayFab SDK's client API: one method per call the actions make, each handed to
// the one dispatcher.
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;
using PlayFab.Internal;

namespace PlayFab
{
    public static partial class PlayFabClientAPI
    {
        /// <summary>
        /// The SDK's login methods fill a missing request TitleId from PlayFabSettings, throw when
        /// there is none, and keep the session from a successful reply for later client calls.
        /// These stubs do none of that and send the request as given.
        /// </summary>
        public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Client/LoginWithAndroidDeviceID", request, resultCallback, errorCallback);
        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Client/LoginWithCustomID", request, resultCallback, errorCallback);
        public static void LoginWithEmailAddress(LoginWithEmailAddressRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Client/LoginWithEmailAddress", request, resultCallback, errorCallback);
        public static void LoginWithFacebook(LoginWithFacebookRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Client/LoginWithFacebook", request, resultCallback, errorCallback);
        public static void LoginWithGameCenter(LoginWithGameCenterRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Client/LoginWithGameCenter", request, resultCallback, errorCallback);
        public static void LoginWithIOSDeviceID(LoginWithIOSDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Client/LoginWithIOSDeviceID", request, resultCallback, errorCallback);
        public static void LoginWithKongregate(LoginWithKongregateRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Client/LoginWithKongregate", request, resultCallback, errorCallback);
        public static void LoginWithPlayFab(LoginWithPlayFabRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Client/LoginWithPlayFab", request, resultCallback, errorCallback);
        public static void LoginWithSteam(LoginWithSteamRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Client/LoginWithSteam", request, resultCallback, errorCallback);
        public static void LoginWithTwitch(LoginWithTwitchRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Client/LoginWithTwitch", request, resultCallback, errorCallback);
        public static void RegisterPlayFabUser(RegisterPlayFabUserRequest request, Action<RegisterPlayFabUserResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Client/RegisterPlayFabUser", request, resultCallback, errorCallback);
        /// <summary>
        /// The SDK throws here unless a client is logged in; this stub sends the request without
        /// that check.
        /// </summary>
        public static void AddUsernamePassword(AddUsernamePasswordRequest request, Action<AddUsernamePasswordResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Client/AddUsernamePassword", request, resultCallback, errorCallback);
    }
}
