/*
 * Fetches a player's tags, optionally limited to one namespace, through the PlayFab client API in
 * a PlayMaker state. OnEnter sends a GetPlayerTagsRequest built from the two inspector strings and
 * returns while the call runs. On success, the player id echoed by the server and the tag list are
 * written to the response fields, then Finish runs. On failure, the error text goes to error and
 * errorEvent is sent.
 */
using System;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
    public class PVUEActionsClientGetPlayerTags : FsmStateAction
    {
		//Request Properties
		[ActionSection("Request Properties")]
		[RequiredField]
        [Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
        public FsmString playfabID;

        /// <summary>
        /// Sent as Namespace unchanged; an empty value is passed through as is.
        /// </summary>
        [Tooltip("Optional namespace to filter results by.")]
        public FsmString nameSpace;

		//Response Properties.
		[ActionSection("Response Properties")]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString thePlayfabID;

		[Tooltip("Canonical tags (including namespace and tag's name) for the requested user.")]
		[ArrayEditor(VariableType.String)]
		public FsmArray tags;

		//Miscellaneous Properties.
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent on any failure of the tags call.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public override void OnEnter()
        {
            //Create the Get Player Tags Request Object.
            GetPlayerTagsRequest request = new GetPlayerTagsRequest
            {
                PlayFabId = playfabID.Value,
                Namespace = nameSpace.Value
            };

            //Get Player Tags.
            PlayFab.PlayFabClientAPI.GetPlayerTags(request, result =>
            {
                // Taken from the result rather than the request field, so it reflects the id the
                // server answered for.
                thePlayfabID.Value = result.PlayFabId;
                //Convert the List to an Object Array.
                tags.Values = result.Tags.ToArray();
                
                if (log)
                {
                    Debug.Log("PVUELog - Getting Player Tags was successful (Client)!");
                }

                // Reached only on success; the state stays active until then.
                Finish();
            }, (errorCall) =>
            {
                // Written even when log is off.
                Debug.Log("PVUELog - There was an error Getting Player Tags (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // This path does not call Finish; leaving the state depends on errorEvent.
                this.Fsm.Event(errorEvent);
            });
        }
    }
}
