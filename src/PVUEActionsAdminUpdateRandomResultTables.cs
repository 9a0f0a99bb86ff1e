/*
 * Sends random drop tables for a catalog version by unwrapping each wrapped table from a PlayMaker
 * array into the PlayFab model and submitting them as one list. It reads the kind of wrapper
 * objects that the get-tables action creates. The success callback optionally logs and calls
 * Finish. The error callback logs the error, stores it in error and fires errorEvent, leaving the
 * state active.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab.AdminModels;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the random drop table configuration for the title.")]
    public class PVUEActionsAdminUpdateRandomResultTables : FsmStateAction
    {

        [ActionSection("Request Properties")]
        [Tooltip("Which catalog is being updated? If null, update the current default catalog version.")]
        public FsmString catalogVersion;

        [Tooltip("Array of random result tables to make available (Note: specifying an existing TableId will result in overwriting that table, while any others will be added to the available set).")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.RandomResultTable))]
        public FsmArray tables;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Each element is cast to the wrapper type; an element of any other runtime type
            // throws before the request is built.
            WeltaLin.AdminModels.RandomResultTable[] arg = System.Array.ConvertAll(tables.Values, v => (WeltaLin.AdminModels.RandomResultTable)v);

            PlayFab.AdminModels.RandomResultTable[] fab = new PlayFab.AdminModels.RandomResultTable[arg.Length];

            // Slot i ends up holding wrapper i's own randomResultTable, so two wrappers give a
            // two-table list in the same order, and the request shares those objects.
            for(int i = 0; i < fab.Length; i++)
            {
                fab[i] = new PlayFab.AdminModels.RandomResultTable();
                fab[i] = arg[i].randomResultTable;
            }

            // catalogVersion.Value is passed unchanged, and an empty tables array sends an empty
            // list.
            PlayFab.AdminModels.UpdateRandomResultTablesRequest request = new PlayFab.AdminModels.UpdateRandomResultTablesRequest
            {
                CatalogVersion = catalogVersion.Value,
                Tables = new List<PlayFab.AdminModels.RandomResultTable>(fab)
            };

            PlayFab.PlayFabAdminAPI.UpdateRandomResultTables(request, (PlayFab.AdminModels.UpdateRandomResultTablesResult result) =>
            {

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Updating Random Result Tables was successful!");
                }

                Finish();
            },
            (PlayFab.PlayFabError errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Updating Random Result Tables! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
