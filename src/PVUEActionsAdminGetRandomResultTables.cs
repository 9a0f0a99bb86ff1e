/*
 * Fetches the title's random drop tables for one catalog version and splits the returned
 * dictionary into two parallel PlayMaker arrays: table keys as strings and, at the same index,
 * each listing wrapped in a newly created ScriptableObject. OnEnter only builds and sends the
 * request, and the callbacks run later. The success callback fills both arrays, optionally logs
 * and calls Finish. The error callback logs, stores the error text and fires errorEvent without
 * finishing the state.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the random drop table configuration for the title.")]
    public class PVUEActionsAdminGetRandomResultTables : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [Tooltip("Catalog version to fetch tables from. Use default catalog version if null.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]

        [Tooltip("Array of random result tables currently available. Key (String) of Key-Value Pair (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray Tables_Keys;

        [Tooltip("Array of random result tables currently available. Value (RandomResultTableListing) of Key-Value Pair. Data stored for the specified user data key. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.RandomResultTableListing))]
        [UIHint(UIHint.Variable)]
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
            // catalogVersion.Value goes into the request unchanged; no local default or check is
            // applied here.
            PlayFab.AdminModels.GetRandomResultTablesRequest request = new PlayFab.AdminModels.GetRandomResultTablesRequest
            {
                CatalogVersion = catalogVersion.Value
            };

            PlayFab.PlayFabAdminAPI.GetRandomResultTables(request, (PlayFab.AdminModels.GetRandomResultTablesResult result) =>
            {

                // Keys and Values of one dictionary enumerate in matching order, so index i of
                // Tables_Keys and Tables_Values describe the same table; for example {"A": x, "B":
                // y} gives keys ["A","B"] and values [wrap(x), wrap(y)].
                List<string> Dumby = new List<string>(result.Tables.Keys);
                Tables_Keys.Values = Dumby.ToArray();

                List<PlayFab.AdminModels.RandomResultTableListing> Looper = new List<PlayFab.AdminModels.RandomResultTableListing>(result.Tables.Values);
                WeltaLin.AdminModels.RandomResultTableListing[] arr = new RandomResultTableListing[Looper.Count];

                for(int i = 0; i < Looper.Count; i++)
                {
                    // CreateInstance is Unity's way to build a ScriptableObject-derived type, and
                    // each run of the action creates a fresh wrapper per table.
                    arr[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.RandomResultTableListing>();
                    arr[i].randomResultTableListing = Looper[i];
                }

                Tables_Values.Values = arr;

                if (log)
                {
                    Debug.Log("PVUELog - Getting Random Result Tables was successful!");
                }

                Finish();
            },
            (PlayFab.PlayFabError errorCall) =>
            {
                // This log runs even when log is false; only the success message depends on the
                // flag.
                Debug.Log("PVUELog - There was an error Getting Random Result Tables! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
