/*
 * Adds one tag to one player's profile through a single server API call, taking the player ID and
 * tag name from string variables. The call is asynchronous: success finishes the action, while
 * failure always logs, copies the error into error and fires errorEvent without finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Adds a given tag to a player profile. The tag's namespace is automatically generated based on the source of the tag.")]
    public class PVUEActionsServerAddPlayerTag : FsmStateAction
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
            var request = new AddPlayerTagRequest()
            {
                PlayFabId = playfabID.Value,
                TagName = tagName.Value
            };

            PlayFabServerAPI.AddPlayerTag(request, result =>
            {
                if (log)
                    Debug.Log("PVUELog - Adding Player Tag was successful (Server)!");

                // Finish runs only in this callback, so the state moves on only after the server
                // confirms the tag was added.
                Finish();
            }, (errorCall) =>
            {
                // Errors are logged whether or not log is set.
                Debug.Log("PVUELog - There was an error Adding Player Tag (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
