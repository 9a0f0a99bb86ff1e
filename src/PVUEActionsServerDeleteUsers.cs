/*
 * Deletes a batch of players for a given title in one server call, taking the player IDs from a
 * string array variable and the title ID from a string variable. The IDs are copied into a list
 * for the request. The asynchronous reply then either finishes the action or stores the error text
 * and fires errorEvent.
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
    [Tooltip("Deletes the users for the provided game. Deletes custom data, all account linkages, and statistics.")]
    public class PVUEActionsServerDeleteUsers : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [RequiredField]
        [ArrayEditor(VariableType.String)]
        [Tooltip("An array of unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmArray playfabIDs;

        [RequiredField]
        [Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected.")]
        public FsmString titleID;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            // Each element of Values is cast to string on its own, so an object array holding
            // strings is accepted. The list
            // is a copy, so later edits to the variable do not change the request.
            List<string> allPlayfabIDs = new List<string>(Array.ConvertAll(playfabIDs.Values, v => v as string));

            var request = new DeleteUsersRequest()
            {
                PlayFabIds = allPlayfabIDs,
                TitleId = titleID.Value
            };

            PlayFabServerAPI.DeleteUsers(request, result =>
            {
                if (log)
                    Debug.Log("PVUELog - Deleting Users was successful (Server)!");

                // The action finishes only after the server accepts the whole batch; on failure it
                // stays unfinished and errorEvent decides the next state.
                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Deleting Users (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
