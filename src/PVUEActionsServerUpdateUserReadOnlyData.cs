/*
 * Writes and removes a user's read-only title data through the PlayFab server API, as a PlayMaker
 * state action. OnEnter turns two parallel key and value arrays into a dictionary and turns
 * keysToRemove into a list of strings. It sends them with the permission chosen in the inspector.
 * On success the returned data version is stored and the action finishes. On failure the error
 * text is kept and errorEvent is sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using HutongGames.PlayMaker;

using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Updates the title-specific custom data for the user which can only be read by the client.")]
    public class PVUEActionsServerUpdateUserReadOnlyData : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Key (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
        public FsmArray Data_Keys;
        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Value (String) of Key-Value Pair. Data stored for the specified user data key.")]
        public FsmArray Data_Values;
        [ArrayEditor(VariableType.String)]
        [Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
        public FsmArray keysToRemove;
        [Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
        public UserDataPermission permission;
        
        [ActionSection("Response Properties")]
        [Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
        public FsmInt dataVersion;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
 
        public override void OnEnter()
        {
            // Pairs are matched by index, so Data_Values needs at least as many entries as
            // Data_Keys; extra values are ignored. A key repeated in Data_Keys makes
            // Dictionary.Add throw before any request is sent.
            Dictionary<string, string> dataForRequest = new Dictionary<string, string>();
            for (int i = 0; i < Data_Keys.Values.Length; i++)
            {
                // The as cast yields null for any entry that is not a string.
                dataForRequest.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
            }

            // Every entry is kept in order, and anything that is not a string becomes null in the
            // list.
            List<string> keysForRequest = keysToRemove.Values.Select(key => key as string).ToList();

            // permission is a plain enum field set in the inspector, not an FSM variable, so it
            // cannot change at runtime through the graph.
            var request = new UpdateUserDataRequest
            {
                PlayFabId = playfabID.Value,
                Data = dataForRequest,
                KeysToRemove = keysForRequest,
                Permission = permission
            };

            PlayFabServerAPI.UpdateUserReadOnlyData(request, result =>
            {
                // The server's version number is converted so it fits into the FsmInt output.
                dataVersion.Value = Convert.ToInt32(result.DataVersion);

                if (log == true) { Debug.Log("PVUELog - Updating User Read-Only Data was successful (Server)!"); }
                // Finish is reached only after a successful update.
                Finish();
            }, errorCall =>
            {
                // Logged whatever the log flag says.
                Debug.Log("PVUELog - There was an error Updating User Read-Olny Data (Server)! The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();
                // No Finish follows, so leaving the state relies on errorEvent's transition.
                Fsm.Event(errorEvent);
            });
        }
    }
}
