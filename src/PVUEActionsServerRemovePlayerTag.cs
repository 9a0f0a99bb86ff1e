/*
 * Removes one named tag from one player's profile with a single asynchronous server call. It
 * matches the add-tag action field for field, so the same variables can drive both; only the
 * request type and API method differ. Success finishes the action, while failure always logs,
 * stores the error text and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Adds a given tag to a player profile. The tag's namespace is automatically generated based on the source of the tag.")]
    public class PVUEActionsServerRemovePlayerTag : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Get all tags with a given Namespace (optional) from a player profile.")]
        public FsmString playfabID;

        [RequiredField] 
        [Tooltip("Optional namespace to filter results by.")]
        public FsmString tagName;
         

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Both fields are marked RequiredField, so the editor flags the action until playfabID
            // and tagName are assigned.
            var request = new RemovePlayerTagRequest()
            {
                PlayFabId = playfabID.Value,
                TagName = tagName.Value
            };

            PlayFabServerAPI.RemovePlayerTag(request, result =>
            {
                if (log)
                            Debug.Log("PVUELog - Removing Player Tag was successful (Server)!");

                // Finish is reached only after the server replies, so the state stays active while
                // the call is pending.
                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Removing Player Tag (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
