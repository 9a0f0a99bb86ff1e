/*
 * Fetches every PlayStream action group from the server and stores them in an array variable. The
 * request has no parameters. In the success callback each returned group is wrapped in a newly
 * created ScriptableObject, and the wrappers replace actionGroups.Values before the action
 * finishes. On failure the error text goes to error and errorEvent fires.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin;
using WeltaLin.ServerModels;
using System;
using GetActionGroupResult = WeltaLin.ServerModels.GetActionGroupResult;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieve a list of all PlayStream actions groups.")]
    public class PVUEActionsServerGetAllActionGroups : FsmStateAction
    {

        [ActionSection("Response Properties")]

        [ArrayEditor(typeof(GetActionGroupResult))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of segments for this title. (Read Only)")]
        public FsmArray actionGroups;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            var request = new GetAllActionGroupsRequest()
            {
            };

            PlayFabServerAPI.GetAllActionGroups(request, result =>
            {
                // The array is sized from the response, so an empty result writes an empty array
                // and the old values are not kept.
                GetActionGroupResult[] allActionGroups = new GetActionGroupResult[result.ActionGroups.Count];

                for (int i = 0; i < result.ActionGroups.Count; i++)
                {
                    // A new wrapper is created for every entry on every run; wrappers from earlier
                    // runs are not reused.
                    allActionGroups[i] = ScriptableObject.CreateInstance<GetActionGroupResult>();
                    allActionGroups[i].getActionGroupResult = result.ActionGroups[i];
                }

                actionGroups.Values = allActionGroups;

                if (log)
                    Debug.Log("PVUELog - Getting All Action Groups was successful (Server)!");

                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting All Action Groups (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
