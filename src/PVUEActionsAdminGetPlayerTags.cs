/*
 * Action's Function: Gets all tags with a given namespace (optional) from a player profile.
 */

using HutongGames.PlayMaker;
using PlayFab;
//Specifc Namespaces here:
using PlayFab.AdminModels;
using UnityEngine;
using Ionic.Zlib;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Reads a player's tags, optionally limited to one namespace. It outputs the player ID from
    /// the reply and the tag list.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
    public class PVUEActionsAdminGetPlayerTags : FsmStateAction
    {
        //Add new variables here that will be public and seen in the editor, this allows to to set them and graph the results using playmaker.

        //Action Category
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
        public FsmString playfabID;

        /// <summary>
        /// This is sent as is; no default namespace is filled in here.
        /// </summary>
        [Tooltip("Optional namespace to filter results by.")]
        public FsmString nameSpace;

        /// <summary>
        /// This is taken from the reply, not copied from the request field.
        /// </summary>
        [ActionSection("Response Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString thePlayfabID;

        /// <summary>
        /// Tags are plain strings, so no wrapper objects are needed, unlike the segment and profile
        /// actions.
        /// </summary>
        [Tooltip("Canonical tags (including namespace and tag's name) for the requested user.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray tags;

        /// <summary>
        /// The error callback sets this before errorEvent fires.
        /// </summary>
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// This flag gates only the success message.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        public override void OnEnter()
        {
            //How to find a request type? Search the namespace to use, look for the request type, you can also view the properties, if allowing to get or set it...
            GetPlayerTagsRequest request = new GetPlayerTagsRequest
            {
                PlayFabId = playfabID.Value,
                Namespace = nameSpace.Value
            };

            //Begin the execution of the GetPlayerTags request.
            PlayFabAdminAPI.GetPlayerTags(request, result =>
            {
                /*
                 * Function: Handles result of the call, will get called when a result arrives.
                 * Result: GetPlayerTagsResult.
                 * Definition: {"PlayFabId":"XXXXXXXXXXXXXXXX","Tags":["Test","Test.Blah"]}
                 */
                //If getting data, set here.
                //If you need to set/get more sub data results, you should make a new resulting file based on (expected) results and set that internally to another set of results, this one requires additional internal results.
                thePlayfabID.Value = result.PlayFabId;
                // ToArray produces a string array that matches this array's String element type.
                // An empty tag list gives an empty array.
                tags.Values = result.Tags.ToArray();
                
                //Outcome of your request logic, leave blank per your requirements, here's an example done properly.
                if (log)
                    Debug.Log("PVUELog - Getting Player Tags was successful (Admin)!");

                // Both outputs are written before Finish, so the next state sees them.
                Finish();
            }, errorCall =>
            {
                //Handles error calls, will get called when there's an error.
                //Give client feedback.
                Debug.Log("PVUELog - There was an error Getting Player Tags (Admin)! The error is: '" + errorCall.Error + "'!");

                //Set error and set that for playmaker.
                error.Value = errorCall.Error.ToString();

                //Fire an error event (set this up in your FSM), when this happens an event can be fired off to get the error from the log channel (set this up in your FSM).
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
