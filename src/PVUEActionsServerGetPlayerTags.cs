/*
 * Reads a player's tags, optionally limited to one namespace, and writes the player ID returned by
 * the server and the tag strings into variables. The request is built from playfabID and
 * nameSpace, and the success callback fills thePlayfabID and tags before finishing. Failures store
 * the error text and fire errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
    public class PVUEActionsServerGetPlayerTags : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
        public FsmString playfabID;

        [Tooltip("Optional namespace to filter results by.")]
        public FsmString nameSpace;


        [ActionSection("Response Properties")]

        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString thePlayfabID;

        [ArrayEditor(VariableType.String)]
        [Tooltip("Canonical tags (including namespace and tag's name) for the requested user.")]
        public FsmArray tags;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // nameSpace is not required; whatever its Value holds, empty or not, goes straight
            // into the request.
            var request = new GetPlayerTagsRequest()
            {
                PlayFabId = playfabID.Value,
                Namespace = nameSpace.Value
            };

            PlayFabServerAPI.GetPlayerTags(request, result =>
            {
                // This is the ID from the response, which lets later states check whose tags were
                // read.
                thePlayfabID.Value = result.PlayFabId;
                // ToArray copies the returned list into a new string array, so the variable holds
                // its own array and not the response list.
                tags.Values = result.Tags.ToArray();

                if (log)
                    Debug.Log("PVUELog - Getting Player Tags was successful (Server)!");

                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Player Tags (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
