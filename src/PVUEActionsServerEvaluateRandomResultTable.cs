/*
 * Asks the PlayFab server API to evaluate one Random Result Table and reports the catalog ItemId
 * it yields, as a PlayMaker state action. OnEnter sends the table id and optional catalog version.
 * The success callback writes only that one item id, then finishes. The failure callback stores
 * the error and sends errorEvent.
 */
using System;
using System.Linq;

using UnityEngine;

using HutongGames.PlayMaker;

using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Returns the result of an evaluation of a Random Result Table - the ItemId from the game Catalog which would have been added to the player inventory, if the Random Result Table were added via a Bundle or a call to UnlockContainer.")]
    public class PVUEActionsServerEvaluateRandomResultTable : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("The unique identifier of the Random Result Table to use.")]
        public FsmString tableID;
        [Tooltip("Specifies the catalog version that should be used to evaluate the Random Result Table. If unspecified, uses default/primary catalog.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier for the item returned from the Random Result Table evaluation, for the given catalog.")]
        public FsmString resultItemID;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
 
        public override void OnEnter()
        {
            // catalogVersion carries no RequiredField, yet its Value is passed through unchanged.
            var request = new EvaluateRandomResultTableRequest
            {
                TableId = tableID.Value,
                CatalogVersion = catalogVersion.Value
            };

            PlayFabServerAPI.EvaluateRandomResultTable(request, result =>
            {
                // The only output is one item id; the result is read for nothing else.
                resultItemID.Value = result.ResultItemId;
                
                if (log == true) { Debug.Log("PVUELog - Evaluating Random Result Table was successful!"); }
                // The action completes only after a successful evaluation.
                Finish();
            }, errorCall =>
            {
                // Logged whatever the log flag is set to.
                Debug.Log("PVUELog - There was an error Evaluating Random Result Table! The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();
                // The error path does not finish the action, so the FSM moves on through
                // errorEvent.
                Fsm.Event(errorEvent);
            });

        }
    }
}
