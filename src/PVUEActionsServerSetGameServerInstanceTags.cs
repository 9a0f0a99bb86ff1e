/*
 * Builds a string-to-string tag map from two parallel array variables and sends it with a lobby ID
 * in one server request that sets a game server instance's tags. Keys and values are matched by
 * index, so key i pairs with value i. The call is asynchronous: OnEnter returns at once, then the
 * success callback finishes the action, or the error callback stores the error text and fires
 * errorEvent without finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Set custom tags for the specified Game Server Instance.")]
    public class PVUEActionsServerSetGameServerInstanceTags : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique identifier of the Game Server Instance to be updated.")]
        public FsmString lobbyID;

        [RequiredField]
        [ArrayEditor(VariableType.String)]
        [Tooltip("Tags to set for the specified Game Server Instance. Note that this is the complete list of tags to be associated with the Game Server Instance. Key (String) of Key-Value Pair.(Read Only)")]
        public FsmArray Tags_Keys;

        [RequiredField]
        [ArrayEditor(VariableType.String)]
        [Tooltip("Tags to set for the specified Game Server Instance. Note that this is the complete list of tags to be associated with the Game Server Instance.Value (String) of Key-Value Pair. (Read Only)")]
        public FsmArray Tags_Values;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Dictionary
            Dictionary<string, string> x = new Dictionary<string, string> { };

            List<string> allKeys = new List<string>() { };
            List<string> allValues = new List<string>() { };

            // The loop runs over the length of Tags_Keys, so Tags_Values must have at least as
            // many entries; any extra values are dropped. Each element is cast to string, so a
            // non-string element throws here.
            for (int i = 0; i < Tags_Keys.Values.Length; i++)
            {
                allKeys.Add((string)Tags_Keys.Values[i]);
                allValues.Add((string)Tags_Values.Values[i]);
            }

            for (int i = 0; i < allKeys.Count; i++)
            {
                // Dictionary.Add throws on a repeated key, so duplicate keys stop the action
                // before any request is sent; keys {"a","b"} with values {"1","2"} give the map
                // a→1, b→2.
                x.Add(allKeys[i], allValues[i]);
            }

            var request = new SetGameServerInstanceTagsRequest()
            {
                LobbyId = lobbyID.Value,
                Tags = x
            };
            
            PlayFabServerAPI.SetGameServerInstanceTags(request, result =>
            {
                if (log)
                    Debug.Log("PVUELog - Setting Game Server Instance Tags was successful (Server)!");

                Finish();
            }, (errorCall) =>
            {
                // This message is logged even when log is off; only the success message depends on
                // that flag.
                Debug.Log("PVUELog - There was an error Setting Game Server Instance Tags (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
