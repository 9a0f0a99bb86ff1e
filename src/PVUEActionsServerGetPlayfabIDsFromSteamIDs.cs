/*
 * Looks up backend player IDs for a set of Steam profile IDs. OnEnter copies the string FsmArray
 * into a List<string> for the request's SteamStringIDs and sends it in one server call. On success
 * it stores the SDK's own SteamPlayFabIdPair objects straight into data, with no wrapper type,
 * before calling Finish. A failure stores the error text and fires errorEvent instead.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the unique PlayFab identifiers for the given set of Steam identifiers. The Steam identifiers are the profile IDs for the user accounts, available as SteamId in the Steamworks Community API calls.")]
    public class PVUEActionsServerGetPlayfabIDsFromSteamIDs : FsmStateAction
    {
        #region Declarations
        //Request Properties
        [ActionSection("Request Properties")]

        //*String[] to GetPlayFabIDsFromSteamIDsRequest.SteamStringIDs - Array of unique Steam identifiers (Steam profile IDs) for which the title needs to get PlayFab identifiers.
        [Tooltip("Array of unique Steam identifiers (Steam profile IDs) for which the title needs to get PlayFab identifiers.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray steamStringIDs;

        //Response Properties
        [ActionSection("Response Properties")]

        //*GetPlayFabIDsFromSteamIDsResult.Data[] to PlayFab.ServerModels.SteamPlayFabIdPair[] - Set Mapping of Steam identifiers to PlayFab identifiers. (Read Only)
        [Tooltip("Mapping of Steam identifiers to PlayFab identifiers.. (Read Only)")]
        [ArrayEditor(typeof(SteamPlayFabIdPair))]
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
        /// Runs on entry. The call is asynchronous, so results appear only once the success
        /// callback has run.
        /// </summary>
        public override void OnEnter()
        {
            //https://docs.unity3d.com/ScriptReference/Collections.Generic.List_1.html
            //https://www.playfab.com/resources/Artichoke/api/Server/GetPlayFabIDsFromSteamIDs
            List<string> SteamIDsList = new List<string>();
            // Entries are copied in order. A non-string entry becomes null through the as cast,
            // and an empty array sends an empty list.
            for (int i = 0; i < steamStringIDs.Values.Length; i++)
            {
                SteamIDsList.Add(steamStringIDs.Values[i] as string);
            }

            GetPlayFabIDsFromSteamIDsRequest getIDs = new GetPlayFabIDsFromSteamIDsRequest()
            {
                SteamStringIDs = SteamIDsList
            };

            PlayFabServerAPI.GetPlayFabIDsFromSteamIDs(getIDs, result =>
            {
                // ToArray gives a new array of the SDK pair objects, which matches the
                // SteamPlayFabIdPair element type that the ArrayEditor attribute sets on data. The
                // pairs themselves are shared, not copied.
                data.Values = result.Data.ToArray();
                if (log)
                    Debug.Log("PVUELog - Getting Playfab IDs from Steam IDs was successful!");
                Finish();
            }, (errorCall) =>
            {
                // Logged whether or not log is set. Without Finish here, leaving the state depends
                // on errorEvent.
                Debug.Log("PVUELog - There was an error Getting Playfab IDs from Steam IDs! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
