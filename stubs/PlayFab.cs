// Stand-in for the PlayFab SDK core (PlayFabSettings, PlayFabError, the HTTP layer) and for the
// PlayFab service itself, a game's server that is not rebuilt here. Every API method hands its call
// to PlayFabHttp.MakeApiCall, which serializes the request to JSON, asks GameServer for the reply
// and runs the result or the error callback before it returns.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId;
        public static string DeveloperSecretKey;
    }

    public enum PlayFabErrorCode
    {
        Unknown,
        InvalidParams,
        AccountNotFound,
        NotAuthenticated,
        ServiceUnavailable
    }

    public class PlayFabError
    {
        public PlayFabErrorCode Error;
        public string ErrorMessage;
        public Dictionary<string, List<string>> ErrorDetails;
    }
}

namespace PlayFab.Internal
{
    public static class PlayFabHttp
    {
        public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            Converters = { new StringEnumConverter() }
        };

        public static void MakeApiCall<TResult>(string path, object request, Action<TResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            var reply = GameServer.Answer(path, JsonConvert.SerializeObject(request, JsonSettings));
            if (reply["error"] != null)
            {
                Enum.TryParse((string)reply["error"], out PlayFabErrorCode code);
                errorCallback?.Invoke(new PlayFabError
                {
                    Error = code,
                    ErrorMessage = (string)reply["errorMessage"],
                    ErrorDetails = reply["errorDetails"]?.ToObject<Dictionary<string, List<string>>>()
                });
                return;
            }
            var data = reply["data"] ?? new JObject();
            resultCallback?.Invoke(data.ToObject<TResult>(JsonSerializer.Create(JsonSettings)));
        }
    }

    /// <summary>
    /// Stand-in for the PlayFab service: holds the replies given to it, answers each call with the
    /// next one, and records each call. A reply is {"data": {...}} or {"error": "Code",
    /// "errorMessage": "..."}; with no reply left it answers ServiceUnavailable.
    /// </summary>
    public static class GameServer
    {
        public static readonly Queue<JObject> Replies = new Queue<JObject>();
        public static readonly List<(string Path, string Request)> Calls = new List<(string, string)>();

        public static void Give(string replyJson)
        {
            Replies.Enqueue(JObject.Parse(replyJson));
        }

        public static JObject Answer(string path, string requestJson)
        {
            Calls.Add((path, requestJson));
            if (Replies.Count > 0) return Replies.Dequeue();
            return new JObject { ["error"] = nameof(PlayFabErrorCode.ServiceUnavailable), ["errorMessage"] = "No reply left for " + path };
        }
    }
}

namespace PlayFab.Json
{
    public class JsonObject : Dictionary<string, object>
    {
    }

    public static class JsonWrapper
    {
        public static string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj, PlayFab.Internal.PlayFabHttp.JsonSettings);
        }
    }
}
