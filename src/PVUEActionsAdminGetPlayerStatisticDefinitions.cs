/*
 * Action's Function: Retrieves the configuration information for all player statistics defined in the title, regardless of whether they have a reset interval..
 */

using HutongGames.PlayMaker;
using PlayFab;
//Specifc Namespaces here:
using PlayFab.AdminModels;
using PlayerStatisticDefinition = WeltaLin.AdminModels.PlayerStatisticDefinition;
using UnityEngine;
using Ionic.Zlib;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Lists every statistic definition of the title, whether or not it has a reset interval, as an
    /// array of wrapper objects.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the configuration information for all player statistics defined in the title, regardless of whether they have a reset interval..")]
    public class PVUEActionsAdminGetPlayerStatisticDefinitions : FsmStateAction
    {
        //Add new variables here that will be public and seen in the editor, this allows to to set them and graph the results using playmaker.

        //Action Category
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Updated statistic definition.")]
        [ArrayEditor(typeof(PlayerStatisticDefinition), "", 0, 0, 65536)]
        public FsmArray statisticDefinitions;

        /// <summary>
        /// The error callback writes this before errorEvent fires.
        /// </summary>
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// This flag controls only the success message.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        /// <summary>
        /// The request carries no fields, so every call asks for the full list.
        /// </summary>
        public override void OnEnter()
        {
            //How to find a request type? Search the namespace to use, look for the request type, you can also view the properties, if allowing to get or set it...
            GetPlayerStatisticDefinitionsRequest request = new GetPlayerStatisticDefinitionsRequest
            {
            };

            //Begin the execution of the GetPlayerStatisticDefinitions request.
            PlayFabAdminAPI.GetPlayerStatisticDefinitions(request, result =>
            {
                /*
                 * Function: Handles result of the call, will get called when a result arrives.
                 * Result: GetPlayerStatisticDefinitionsResult.
                 * Definition: //A method to retrieve the statistic definitions for a title
                 */

                //If getting data, set here.
                //If you need to set/get more sub data results, you should make a new resulting file based on (expected) results and set that internally to another set of results, this one requires additional internal results.
                PlayerStatisticDefinition[] convertToPlaymakr = new PlayerStatisticDefinition[result.Statistics.Count];
                // Each SDK definition is wrapped in a new ScriptableObject, because the FSM array
                // holds Unity objects. With no definitions, the output becomes an empty array.
                for (int i = 0; i < result.Statistics.Count; i++)
                {
                    convertToPlaymakr[i] = ScriptableObject.CreateInstance<PlayerStatisticDefinition>();
                    // The wrappers keep the order of the server's list.
                    convertToPlaymakr[i].playerStatisticDefinition = result.Statistics[i];
                }
                //Sets result to the FSM value.
                statisticDefinitions.Values = convertToPlaymakr;

                //Outcome of your request logic, leave blank per your requirements, here's an example done properly.
                if (log)
                    Debug.Log("PVUELog - Getting Player Definitions was successful!");

                // The array is assigned before Finish, so states reached through FINISHED see it.
                Finish();
            }, errorCall =>
            {
                //Handles error calls, will get called when there's an error.
                //Give client feedback.
                Debug.Log("PVUELog - There was an error Getting Player Definitions! The error is: '" + errorCall.Error + "'!");

                //Set error and set that for playmaker.
                error.Value = errorCall.Error.ToString();

                //Fire an error event (set this up in your FSM), when this happens an event can be fired off to get the error from the log channel (set this up in your FSM).
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
