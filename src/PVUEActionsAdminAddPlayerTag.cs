/*
 * Action's Function: Adds a given tag to a player profile. The tag's namespace is automatically generated based on the source of the tag.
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
    /// Sends one AddPlayerTag admin call each time the state is entered. It has no response
    /// outputs, and the state stays active until the server replies.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Adds a given tag to a player profile. The tag's namespace is automatically generated based on the source of the tag.")]
    public class PVUEActionsAdminAddPlayerTag : FsmStateAction
    {
        //Add new variables here that will be public and seen in the editor, this allows to to set them and graph the results using playmaker.

        //Action Category
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
        public FsmString playfabID;

        /// <summary>
        /// Both request fields are marked required, so the editor flags them when empty. Their
        /// values go into PlayFabId and TagName unchanged.
        /// </summary>
        [RequiredField]
        [Tooltip("Optional namespace to filter results by.")]
        public FsmString tagName;

        /// <summary>
        /// The error callback writes this before it fires errorEvent, so the state handling that
        /// event can already read it.
        /// </summary>
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// This flag gates only the success message; the error message is always logged.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        public override void OnEnter()
        {
            //How to find a request type? Search the namespace to use, look for the request type, you can also view the properties, if allowing to get or set it...
            AddPlayerTagRequest request = new AddPlayerTagRequest
            {
                PlayFabId = playfabID.Value,
                TagName = tagName.Value
            };

            //Begin the execution of the AddPlayerTag request.
            PlayFabAdminAPI.AddPlayerTag(request, result =>
            {
                /*
                 * Function: Handles result of the call, will get called when a result arrives.
                 * Result: AddPlayerTagResult.
                 * Definition: Result contains no variables .
                 */

                //Outcome of your request logic, leave blank per your requirements, here's an example done properly.
                if (log)
                    Debug.Log("PVUELog - Adding Player Tag was successful (Admin)!");

                // Finish is reached only from the success callback, so a FINISHED transition means
                // the server accepted the tag. A failure leaves the state through errorEvent
                // instead.
                Finish();
            }, errorCall =>
            {
                //Handles error calls, will get called when there's an error.
                //Give client feedback.
                Debug.Log("PVUELog - There was an error Adding Player Tag (Admin)! The error is: '" + errorCall.Error + "'!");

                //Set error and set that for playmaker.
                error.Value = errorCall.Error.ToString();

                //Fire an error event (set this up in your FSM), when this happens an event can be fired off to get the error from the log channel (set this up in your FSM).
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
