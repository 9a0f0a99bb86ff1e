/*
 * Looks up backend player IDs for a set of Facebook IDs and exposes the answer as PlayMaker data.
 * OnEnter copies the string FsmArray into a List<string> and sends it in one server call. On
 * success, each returned Facebook-to-backend ID pair is wrapped in a new
 * WeltaLin.ServerModels.FacebookPlayFabIdPair ScriptableObject, and the array is stored in data
 * before Finish. On failure, the error text goes to error and errorEvent fires, and data keeps its
 * earlier contents.
 */
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using UnityEngine;
using FacebookPlayFabIdPair = WeltaLin.ServerModels.FacebookPlayFabIdPair;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the unique PlayFab identifiers for the given set of Facebook identifiers.")]
    public class PVUEActionsServerGetPlayfabIDsFromFacebookIDs : FsmStateAction
    {
        #region Declarations
        //Request Properties
        [ActionSection("Request Properties")]

        //*String[] to GetPlayFabIDsFromFacebookIDsRequest.FacebookIDs - Array of unique Facebook identifiers for which the title needs to get PlayFab identifiers.
        [RequiredField]
        [ArrayEditor(VariableType.String)]
        [Tooltip("Array of unique Facebook identifiers for which the title needs to get PlayFab identifiers.")]
        public FsmArray facebookIDs;

        //Response Properties
        [ActionSection("Response Properties")]

        //*GetPlayFabIDsFromFacebookIDsResult.Data[] to WeltaLin.ServerModels.FacebookPlayFabIdPair[] - Set Mapping of Facebook identifiers to PlayFab identifiers.. (Read Only)
        [UIHint(UIHint.Variable)]
        [Tooltip("Mapping of Facebook identifiers to PlayFab identifiers. (Read Only)")]
        [ArrayEditor(typeof(FacebookPlayFabIdPair))]
        public FsmArray data;

        //Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]

        //*FsmString - Error log
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        //*Bool - Turn Logging on and off
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        //*Event - Fire an event when there is an error
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        /// <summary>
        /// Runs on state entry. The lookup is asynchronous, and the action stays active until a
        /// callback runs.
        /// </summary>
        public override void OnEnter()
        {
            //https://docs.unity3d.com/ScriptReference/Collections.Generic.List_1.html
            //https://www.playfab.com/resources/Artichoke/api/Server/GetPlayFabIDsFromFacebookIDs
            List<string> FacebookIDsList = new List<string>();
            // Every entry is copied in order. The as cast turns any entry that is not a string
            // into null rather than throwing, and an empty array sends an empty list.
            for(int i = 0; i < facebookIDs.Values.Length; i++)
            {
                FacebookIDsList.Add(facebookIDs.Values[i] as string);
            }

            GetPlayFabIDsFromFacebookIDsRequest getIDs = new GetPlayFabIDsFromFacebookIDsRequest()
            {
                FacebookIDs = FacebookIDsList
            };

            PlayFabServerAPI.GetPlayFabIDsFromFacebookIDs(getIDs, result =>
            {
                // The output length follows result.Data.Count, not the number of IDs sent.
                FacebookPlayFabIdPair[] pairs = new FacebookPlayFabIdPair[result.Data.Count];
                for(int i = 0; i < result.Data.Count; i++)
                {
                    // Each pair is held by reference inside a fresh ScriptableObject, so the
                    // FsmArray, whose element type is the wrapper, can store it.
                    pairs[i] = ScriptableObject.CreateInstance<FacebookPlayFabIdPair>();
                    pairs[i].facebookPlayFabIdPair = result.Data[i];
                }
                //https://www.playfab.com/resources/Artichoke/api/Server/GetPlayFabIDsFromFacebookIDs
                data.Values = pairs;
                if (log)
                    Debug.Log("PVUELog - Getting Playfab IDs From Facebook IDs was successful!");
                Finish();
            }, (errorCall) =>
            {
                // Logged regardless of log. Finish is not called, so the state moves on only
                // through errorEvent.
                Debug.Log("PVUELog - There was an error Getting Playfab IDs From Facebook IDs! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
