/*
 * Reads the configuration of the chosen Random Result Tables through the PlayFab server API, as a
 * PlayMaker state action. OnEnter gathers the Value of each FsmString in tableIDs into a list and
 * sends it with the optional catalog version. On success the returned tables dictionary is split
 * into a key array and a value array. Each value is wrapped in a new ScriptableObject, in matching
 * order, and then the action finishes. On failure the error is stored and errorEvent is sent.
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
    [Tooltip("Retrieves the configuration information for the specified random results tables for the title, including all ItemId values and weights.")]
    public class PVUEActionsServerGetRandomResultTables : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Specifies the catalog version that should be used to retrieve the Random Result Tables. If unspecified, uses default/primary catalog.")]
        public FsmString catalogVersion;
        [RequiredField]
        [Tooltip("The unique identifier of the Random Result Table to use.")]
        public FsmString[] tableIDs;

        [ActionSection("Response Properties")]
        [Tooltip("Array of random result tables currently available. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Tables_Keys;
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.RandomResultTableListing))]
        [Tooltip("Array of random result tables currently available. Value (RandomResultTableListing) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        public FsmArray Tables_Values;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
 
        public override void OnEnter()
        {
            // Values are copied in array order. An empty tableIDs array produces an empty list
            // rather than no list.
            List<string> serverRequestList = new List<string>();
            for (int i = 0; i < tableIDs.Length; i++)
            {
                serverRequestList.Add(tableIDs[i].Value);
            }

            // catalogVersion is passed even when left unset.
            var request = new GetRandomResultTablesRequest
            {
                CatalogVersion = catalogVersion.Value,
                TableIDs = serverRequestList
            };

            PlayFabServerAPI.GetRandomResultTables(request, result =>
            {
                // The keys come from the same dictionary as the values below, so Tables_Keys[i]
                // names the table whose listing ends up in Tables_Values[i].
                List<string> TablesKeys = new List<string>(result.Tables.Keys);
                Tables_Keys.Values = TablesKeys.ToArray();
                List<RandomResultTableListing> TablesValues = new List<RandomResultTableListing>(result.Tables.Values);

                // Each listing gets its own ScriptableObject wrapper, because the FsmArray element
                // type is declared as that wrapper type.
                WeltaLin.ServerModels.RandomResultTableListing[] listOfDropTables = new WeltaLin.ServerModels.RandomResultTableListing[TablesValues.Count];
                for (int i = 0; i < TablesValues.Count; i++)
                {
                    listOfDropTables[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.RandomResultTableListing>();
                    listOfDropTables[i].randomResultTableListing = TablesValues[i];
                }
                // Assigning a new array discards whatever Tables_Values held before.
                Tables_Values.Values = listOfDropTables;                
                
                if (log == true) { Debug.Log("PVUELog - Getting Random Result Tables was successful! (Server)"); }
                // Completion follows a successful read only.
                Finish();
            }, errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting Random Result Tables! (Server) The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();
                // The state waits for errorEvent's transition here, since Finish is not called.
                Fsm.Event(errorEvent);
            });


        }
    }
}
