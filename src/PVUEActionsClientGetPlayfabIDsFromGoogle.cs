/*
 * Looks up PlayFab player IDs for a list of Google account IDs and writes them back into a
 * PlayMaker string array. OnEnter copies googleIDs into a list, sends a
 * GetPlayFabIDsFromGoogleIDsRequest through PlayFabClientAPI, and returns. The success callback
 * copies each returned PlayFabId into playabIDs by position and finishes. The failure callback
 * stores the error text and fires errorEvent without finishing.
 */
using System;
using System.Collections.Generic;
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
    //     Retrieves the unique PlayFab identifiers for the given set of Google identifiers. The Google identifiers are the IDs for the user accounts, available as "id" in the Google WebAPI calls
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the unique PlayFab identifiers for the given set of Google identifiers. The Google identifiers are the IDs for the user accounts, available as 'id' in the Google+ People API calls.")]
    public class PVUEActionsClientGetPlayfabIDsFromGoogle : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [Tooltip("Array of unique Google identifiers (Google+ user IDs) for which the title needs to get PlayFab identifiers.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 1 << 16)]
        [RequiredField]
        public FsmArray googleIDs;

        [ActionSection("Response Properties")]

        [Tooltip("Unique PlayFab identifier for a user, or null if no PlayFab account is linked to the Google identifier. (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 1 << 16)]
        public FsmArray playabIDs;
        
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public PVUEActionsClientGetPlayfabIDsFromGoogle () { }

        public override void OnEnter()
        {

            List<string> theGoogleIDs = new List<string>();

            for (int i = 0; i < googleIDs.Values.Length; i++)
            {
                // An element that is not a string becomes null through the as cast, so the list
                // keeps one entry per input element.
                theGoogleIDs.Add((googleIDs.Values[i] as string));
            }

            GetPlayFabIDsFromGoogleIDsRequest theRequest = new GetPlayFabIDsFromGoogleIDsRequest()
            {
                GoogleIDs = theGoogleIDs,
            };

            PlayFabClientAPI.GetPlayFabIDsFromGoogleIDs(theRequest, (result) =>
                {

                    if (log)
                    {
                        Debug.Log("PVUELog - Getting Playfab IDs From Google was successful (Client)!");
                    }

                    // The array is sized to the reply, so no earlier id is kept.
                    playabIDs.Values = new string[result.Data.Count];
                    for (int i = 0; i < result.Data.Count; i++)
                    {
                        // Entry i of result.Data goes to slot i, so for four results slots 0 to 3
                        // are filled.
                        playabIDs.Values[i] = result.Data[i].PlayFabId;                    
                    }

                    Finish();

                }, (errorCall) =>
                {

                    Debug.Log("PVUELog - There was an error Getting Playfab IDs From Google (Client)! The error is: '" + errorCall.Error + "'!");

                    // Stored before the event fires, so the next state sees it.
                    error.Value = errorCall.Error.ToString();

                    Fsm.Event(errorEvent);
                }
                );
        }
    }
}
