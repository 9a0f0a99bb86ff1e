//     Retrieves the unique PlayFab identifiers for the given set of Facebook identifiers.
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
    //     Retrieves the unique PlayFab identifiers for the given set of Facebook identifiers.
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the unique PlayFab identifiers for the given set of Facebook identifiers.")]
    public class PVUEActionsClientGetPlayfabIDsFromFacebook : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [Tooltip("Array of unique Facebook identifiers for which the title needs to get PlayFab identifiers.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 1 << 16)]
        [RequiredField]
        public FsmArray FacebookIDs;
        
        [ActionSection("Response Properties")]

        [Tooltip("Unique PlayFab identifier for a user, or null if no PlayFab account is linked to the Facebook identifier. (Read Only)")]
        [ArrayEditor(VariableType.String, "", 0, 0, 1 << 16)]
        public FsmArray PlayabIDs;
        
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public PVUEActionsClientGetPlayfabIDsFromFacebook () { }

        public override void OnEnter()
        {

            // Copies the FsmArray into a list because the request takes a List<string>; an element
            // that is not a string becomes null through the as cast.
            List<string> theFacebookIDs = new List<string>();

            for (int i = 0; i < FacebookIDs.Values.Length; i++)
            {
                theFacebookIDs.Add((FacebookIDs.Values[i] as string));
            }

            GetPlayFabIDsFromFacebookIDsRequest theRequest = new GetPlayFabIDsFromFacebookIDsRequest()
            {
                FacebookIDs = theFacebookIDs,
            };

            // The call is asynchronous: OnEnter returns straight away, and the action ends only in
            // one of the two callbacks.
            PlayFabClientAPI.GetPlayFabIDsFromFacebookIDs(theRequest, (result) =>
                {

                    if (log)
                    {
                        Debug.Log("PVUELog - Getting Playfab IDs from Facebook was successful (Client)!");
                    }

                    // The array is sized to the reply, so no earlier id is kept.
                    PlayabIDs.Values = new string[result.Data.Count];
                    for (int i = 0; i < result.Data.Count; i++)
                    {
                        // Slot i receives the PlayFabId of result.Data entry i; for example, three
                        // entries fill slots 0 to 2 of a three-slot array.
                        PlayabIDs.Values[i] = result.Data[i].PlayFabId;                    
                    }

                    Finish();

                }, (errorCall) =>
                {
                    Debug.Log("PVUELog - There was an error getting the Playfab IDs from Facebook (Client)! The error is: '" + errorCall.Error + "'!");

                    error.Value = errorCall.Error.ToString();

                    // The error text is set first so the state this event leads to can read it;
                    // Finish is not called on failure.
                    Fsm.Event(errorEvent);
                }
                );
        }
    }
}
