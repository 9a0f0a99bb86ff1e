/*
 * Action's Function: Retrieve a list of all PlayStream actions groups.
 */

using HutongGames.PlayMaker;
using PlayFab;
//Specifc Namespaces here:
using PlayFab.AdminModels;
using GetActionGroupResult = WeltaLin.AdminModels.GetActionGroupResult;
using UnityEngine;
using Ionic.Zlib;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Reads every PlayStream action group of the title and exposes the list to the FSM as an array
    /// of wrapper objects.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieve a list of all PlayStream actions groups.")]
    public class PVUEActionsAdminGetAllActionGroups : FsmStateAction
    {
        //Add new variables here that will be public and seen in the editor, this allows to to set them and graph the results using playmaker.

        //Action Category
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of segments for this title. (Read Only)")]
        [ArrayEditor(typeof(GetActionGroupResult), "", 0, 0, 65536)]
        public FsmArray actionGroups;


        /// <summary>
        /// The error callback sets this before errorEvent fires, so the handling state sees the
        /// error text.
        /// </summary>
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// This flag gates only the success message; errors are always logged.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        public override void OnEnter()
        {
            //How to find a request type? Search the namespace to use, look for the request type, you can also view the properties, if allowing to get or set it...
            GetAllActionGroupsRequest request = new GetAllActionGroupsRequest
            {
            };

            //Begin the execution of the GetAllActionGroups request.
            PlayFabAdminAPI.GetAllActionGroups(request, result =>
            {
                /*
                 * Function: Handles result of the call, will get called when a result arrives.
                 * Result: GetAllActionGroupsResult.
                 * Definition: {"ActionGroups":[{"Disabled":false,"Id":"XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX","Name":"PlayStream Action Name"}]}
                 */

                //If getting data, set here.
                //If you need to set/get more sub data results, you should make a new resulting file based on (expected) results and set that internally to another set of results, this one requires additional internal results.
                GetActionGroupResult[] convertToPlaymadekr = new GetActionGroupResult[result.ActionGroups.Count];
                // PlayMaker object variables hold Unity objects, so each SDK model is wrapped in a
                // new ScriptableObject instance. An empty reply gives a zero-length array, which
                // still replaces the previous output.
                for (int i = 0; i < result.ActionGroups.Count; i++)
                {
                    convertToPlaymadekr[i] = ScriptableObject.CreateInstance<GetActionGroupResult>();
                    // Each run builds fresh wrappers, and the whole array is swapped in at once.
                    convertToPlaymadekr[i].getActionGroupResult = result.ActionGroups[i];
                }
                //Sets result to the FSM value.
                actionGroups.Values = convertToPlaymadekr;
                
                //Outcome of your request logic, leave blank per your requirements, here's an example done properly.
                if (log)
                    Debug.Log("PVUELog - Getting All Action Groups was successful (Admin)!");

                // The output array is assigned before Finish, so states reached through FINISHED
                // see the new values.
                Finish();
            }, errorCall =>
            {
                //Handles error calls, will get called when there's an error.
                //Give client feedback.
                Debug.Log("PVUELog - There was an error Getting All Action Groups (Admin)! The error is: '" + errorCall.Error + "'!");

                //Set error and set that for playmaker.
                error.Value = errorCall.Error.ToString();

                //Fire an error event (set this up in your FSM), when this happens an event can be fired off to get the error from the log channel (set this up in your FSM).
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
