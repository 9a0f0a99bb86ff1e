/*
 * Looks up PlayFab player IDs for a list of Steam profile IDs given as strings and writes them
 * back into a PlayMaker string array. OnEnter copies steamIDs into a list, sends it as
 * SteamStringIDs in a GetPlayFabIDsFromSteamIDsRequest through PlayFabClientAPI, and returns. The
 * success callback copies each returned PlayFabId into playabIDs by position and finishes. The
 * failure callback stores the error text and fires errorEvent.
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
    //     Retrieves the unique PlayFab identifiers for the given set of Steam identifiers. The Steam identifiers are the profile IDs for the user accounts, available as SteamId in the Steamworks Community API calls.
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the unique PlayFab identifiers for the given set of Steam identifiers. The Steam identifiers are the profile IDs for the user accounts, available as SteamId in the Steamworks Community API calls.")]
    public class PVUEActionsClientGetPlayfabIDsFromSteam : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [Tooltip("Array of unique Steam identifiers (Steam profile IDs) for which the title needs to get PlayFab identifiers.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 1 << 16)]
        [RequiredField]
        public FsmArray steamIDs;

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
        
        public PVUEActionsClientGetPlayfabIDsFromSteam () { }

        public override void OnEnter()
        {

            List<string> theSteamIDs = new List<string>();

            for (int i = 0; i < steamIDs.Values.Length; i++)
            {
                // A non-string element becomes null through the as cast, so the list stays as long
                // as the input array.
                theSteamIDs.Add((steamIDs.Values[i] as string));
            }

            GetPlayFabIDsFromSteamIDsRequest theRequest = new GetPlayFabIDsFromSteamIDsRequest()
            {
                SteamStringIDs = theSteamIDs,
            };

            PlayFabClientAPI.GetPlayFabIDsFromSteamIDs(theRequest, (result) =>
                {

                    if (log)
                    {
                        Debug.Log("PVUELog - Getting Playfab IDs From Steam was successful (Client)!");
                    }

                    // The array is sized to the reply, so no earlier id is kept.
                    playabIDs.Values = new string[result.Data.Count];
                    for (int i = 0; i < result.Data.Count; i++)
                    {
                        // Slot i takes the PlayFabId from entry i of result.Data; for example, two
                        // entries fill slots 0 and 1.
                        playabIDs.Values[i] = result.Data[i].PlayFabId;                    
                    }

                    Finish();

                }, (errorCall) =>
                {

                    Debug.Log("PVUELog - There was an error Getting Playfab IDs From Steam (Client)! The error is: '" + errorCall.Error + "'!");

                    error.Value = errorCall.Error.ToString();

                    // The error text is stored first so the next state can read it; Finish runs
                    // only on success.
                    Fsm.Event(errorEvent);
                }
                );
        }
    }
}
