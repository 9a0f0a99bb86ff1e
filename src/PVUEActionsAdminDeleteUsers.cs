/*
 * Action's Function: Deletes the users for the provided game. Deletes custom data, all account linkages, and statistics.
 */

using HutongGames.PlayMaker;
using PlayFab;
//Specifc Namespaces here:
using PlayFab.AdminModels;
using UnityEngine;
using System.Collections.Generic;
using Ionic.Zlib;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Deletes every listed user of the given title in one call. Per the tooltip, it removes their
    /// custom data, account linkages and statistics.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Deletes the users for the provided game. Deletes custom data, all account linkages, and statistics.")]
    public class PVUEActionsAdminDeleteUsers : FsmStateAction
    {
        //Add new variables here that will be public and seen in the editor, this allows to to set them and graph the results using playmaker.

        //Action Category
        [ActionSection("Request Properties")]

        [ArrayEditor(VariableType.String)]
        [Tooltip("An array of unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmArray playfabIDs;

        /// <summary>
        /// This is sent unchanged as TitleId alongside the ID list.
        /// </summary>
        [Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected.")]
        public FsmString titleID;
        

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
        /// <summary>
        /// The whole ID list goes in one request, so the server accepts or rejects it as a single
        /// call.
        /// </summary>
        public override void OnEnter()
        {
            // The request takes a List of strings, so each stored value of the array is cast
            // to a string.
            List<string> convert = new List<string>(System.Array.ConvertAll(playfabIDs.Values, v => v as string));
            
            //How to find a request type? Search the namespace to use, look for the request type, you can also view the properties, if allowing to get or set it...
            DeleteUsersRequest request = new DeleteUsersRequest
            {
                PlayFabIds = convert,
                TitleId = titleID.Value
            };

            //Begin the execution of the DeleteUsers request.
            PlayFabAdminAPI.DeleteUsers(request, result =>
            {
                /*
                 * Function: Handles result of the call, will get called when a result arrives.
                 * Result: DeleteUsersResult.
                 * Definition: Result contains no variables.
                 */

                //Outcome of your request logic, leave blank per your requirements, here's an example done properly.
                if (log)
                    Debug.Log("PVUELog - Deleting Users was successful!");

                // Finish runs only on success, so FINISHED means the delete call was accepted.
                Finish();
            }, errorCall =>
            {
                //Handles error calls, will get called when there's an error.
                //Give client feedback.
                Debug.Log("PVUELog - There was an error Deleting Users! The error is: '" + errorCall.Error + "'!");

                //Set error and set that for playmaker.
                error.Value = errorCall.Error.ToString();

                //Fire an error event (set this up in your FSM), when this happens an event can be fired off to get the error from the log channel (set this up in your FSM).
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
