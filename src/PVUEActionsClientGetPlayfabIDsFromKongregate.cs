/*
 * Looks up PlayFab player IDs for a list of Kongregate user IDs and writes them back into a
 * PlayMaker string array. OnEnter copies kongregateIDs into a list, sends a
 * GetPlayFabIDsFromKongregateIDsRequest through PlayFabClientAPI, and returns without waiting. The
 * success callback copies each returned PlayFabId into playabIDs by position and then calls
 * Finish. The failure callback stores the error text and fires errorEvent, leaving the action
 * unfinished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab;
using PlayFab.Internal;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin;
using WeltaLin.ClientModels;
using UnityEngine;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    //     Retrieves the unique PlayFab identifiers for the given set of Kongregate identifiers. The Kongregate identifiers are the IDs for the user accounts, available as user_id from the Kongregate API methods(ex: http://developers.kongregate.com/docs/client/getUserId 
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the unique PlayFab identifiers for the given set of Kongregate identifiers. The Kongregate identifiers are the IDs for the user accounts, available as 'user_id' from the Kongregate API methods(ex: developers.kongregate.com/docs/client/getUserId).")]
    public class PVUEActionsClientGetPlayfabIDsFromKongregate : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [Tooltip("Array of unique Kongregate identifiers (Kongregate's user_id) for which the title needs to get PlayFab identifiers.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 1 << 16)]
        [RequiredField]
        public FsmArray kongregateIDs;

        [ActionSection("Response Properties")]

        [Tooltip("Unique PlayFab identifier for a user, or null if no PlayFab account is linked to the Kongregate identifier. (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 1 << 16)]
        public FsmArray playabIDs;
        
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public PVUEActionsClientGetPlayfabIDsFromKongregate () { }

        public override void OnEnter()
        {

            List<string> theKongregateIDs = new List<string>();

            for (int i = 0; i < kongregateIDs.Values.Length; i++)
            {
                // An element that is not a string becomes null through the as cast, so the list
                // keeps one entry per input element.
                theKongregateIDs.Add((kongregateIDs.Values[i] as string));
            }

            GetPlayFabIDsFromKongregateIDsRequest theRequest = new GetPlayFabIDsFromKongregateIDsRequest()
            {
                KongregateIDs = theKongregateIDs,
            };

            // Asynchronous: OnEnter returns at once, and the state ends in one of the callbacks.
            PlayFabClientAPI.GetPlayFabIDsFromKongregateIDs(theRequest, (result) =>
                {

                    if (log)
                    {
                        Debug.Log("PVUELog - Getting Playfab IDs From Kongregate was successful (Client)!");
                    }

                    // The array is sized to the reply, so no earlier id is kept.
                    playabIDs.Values = new string[result.Data.Count];
                    for (int i = 0; i < result.Data.Count; i++)
                    {
                        // Entry i of result.Data fills slot i; one result fills only slot 0.
                        playabIDs.Values[i] = result.Data[i].PlayFabId;                    
                    }

                    Finish();

                }, (errorCall) =>
                {

                    Debug.Log("PVUELog - There was an error Getting Playfab IDs From Kongregate (Client)! The error is: '" + errorCall.Error + "'!");

                    // Set before the event fires so the target state can read it.
                    error.Value = errorCall.Error.ToString();

                    Fsm.Event(errorEvent);
                }
                );
        }
    }
}
