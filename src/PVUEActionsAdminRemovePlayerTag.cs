/*
 * Action's Function: Removes a given tag from a player profile.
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
    /// Removes one tag from a player in a single admin call. It has no response outputs and
    /// finishes only once the server confirms.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Adds a given tag to a player profile. The tag's namespace is automatically generated based on the source of the tag.")]
    public class PVUEActionsAdminRemovePlayerTag : FsmStateAction
    {
        //Add new variables here that will be public and seen in the editor, this allows to to set them and graph the results using playmaker.

        //Action Category
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
        public FsmString playfabID;

        /// <summary>
        /// Both fields are marked required, so the editor flags them when empty. Their values go
        /// into PlayFabId and TagName unchanged.
        /// </summary>
        [RequiredField]
        [Tooltip("Optional namespace to filter results by.")]
        public FsmString tagName;

        /// <summary>
        /// The error callback sets this before errorEvent fires, so the handling state can read it.
        /// </summary>
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// This flag gates only the success message; failures are always logged.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        public override void OnEnter()
        {
            //How to find a request type? Search the namespace to use, look for the request type, you can also view the properties, if allowing to get or set it...
            RemovePlayerTagRequest request = new RemovePlayerTagRequest
            {
                PlayFabId = playfabID.Value,
                TagName = tagName.Value
            };

            //Begin the execution of the RemovePlayerTag request.
            PlayFabAdminAPI.RemovePlayerTag(request, result =>
            {
                /*
                 * Function: Handles result of the call, will get called when a result arrives.
                 * Result: RemovePlayerTagResult.
                 * Definition: Result contains no variables .
                 */

                //Outcome of your request logic, leave blank per your requirements, here's an example done properly.
                if (log)
                    Debug.Log("PVUELog - Removing Player Tag was successful (Admin)!");

                // Finish is reached only on success, so FINISHED means the removal was accepted. A
                // failure leaves the state through errorEvent.
                Finish();
            }, errorCall =>
            {
                //Handles error calls, will get called when there's an error.
                //Give client feedback.
                Debug.Log("PVUELog - There was an error Removing Player Tag (Admin)! The error is: '" + errorCall.Error + "'!");

                //Set error and set that for playmaker.
                error.Value = errorCall.Error.ToString();

                //Fire an error event (set this up in your FSM), when this happens an event can be fired off to get the error from the log channel (set this up in your FSM).
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
