/*
 * Looks up PlayFab player IDs for a list of Game Center player identifiers and writes them back
 * into a PlayMaker string array. OnEnter copies gameCenterIDs into a list, sends a
 * GetPlayFabIDsFromGameCenterIDsRequest through PlayFabClientAPI, and returns. The success
 * callback copies each returned PlayFabId into playabIDs by position and finishes. The failure
 * callback stores the error text and fires errorEvent.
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
    //     Retrieves the unique PlayFab identifiers for the given set of Game Center identifiers (referenced in the Game Center Programming Guide as the Player Identifier)
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the unique PlayFab identifiers for the given set of Game Center identifiers (referenced in the Game Center Programming Guide as the Player Identifier).")]
    public class PVUEActionsClientGetPlayfabIDsFromGameCenter : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [Tooltip("Array of unique Facebook identifiers for which the title needs to get PlayFab identifiers.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 1 << 16)]
        [RequiredField]
        public FsmArray gameCenterIDs;

        [ActionSection("Response Properties")]

        [Tooltip("Unique PlayFab identifier for a user, or null if no PlayFab account is linked to the Game Center identifier. (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 1 << 16)]
        public FsmArray playabIDs;
        
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public PVUEActionsClientGetPlayfabIDsFromGameCenter () { }

        public override void OnEnter()
        {
            List<string> theGCIDs = new List<string>();

            for (int i = 0; i < gameCenterIDs.Values.Length; i++)
            {
                // Non-string elements turn into null entries through the as cast, which keeps the
                // list the same length as the input.
                theGCIDs.Add((gameCenterIDs.Values[i] as string));
            }

            GetPlayFabIDsFromGameCenterIDsRequest theRequest = new GetPlayFabIDsFromGameCenterIDsRequest()
            {
                GameCenterIDs = theGCIDs,
            };

            PlayFabClientAPI.GetPlayFabIDsFromGameCenterIDs(theRequest, (result) =>
                {

                    if (log)
                    {
                        Debug.Log("PVUELog - Getting Playfab IDs from Game Center was successful (Client)!");
                    }

                    // The array is sized to the reply, so no earlier id is kept.
                    playabIDs.Values = new string[result.Data.Count];
                    for (int i = 0; i < result.Data.Count; i++)
                    {
                        // Index i of result.Data maps to slot i; with two results, the array
                        // holds slots 0 and 1.
                        playabIDs.Values[i] = result.Data[i].PlayFabId;                    
                    }

                    Finish();

                }, (errorCall) =>
                {

                    Debug.Log("PVUELog - There was an error Getting Playfab IDs from Game Center (Client)! The error is: '" + errorCall.Error + "'!");

                    // Set before the event so the target state can read the text.
                    error.Value = errorCall.Error.ToString();

                    Fsm.Event(errorEvent);
                }
                );
        }
    }
}
