/*
 * Action's Function: Creates a new player statistic definition for the title.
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
    /// Creates a statistic definition and outputs the created definition, wrapped for the FSM, as a
    /// single object.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the values of the specified title-specific statistics for the user. By default, clients are not permitted to update statistics. Developers may override this setting in the Playfab Game Manager > Settings > API Features.")]
    public class PVUEActionsAdminCreatePlayerStatisticDefinition : FsmStateAction
    {
        //Add new variables here that will be public and seen in the editor, this allows to to set them and graph the results using playmaker.

        //Action Category
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique name of the statistic.")]
        public FsmString statisticName;

        /// <summary>
        /// This is a plain enum field, not an FSM variable. It is fixed in the inspector at design
        /// time and cannot be driven by a variable at runtime.
        /// </summary>
        [Tooltip("Interval at which the values of the statistic for all players are reset (changes are effective at the next occurance of the new interval boundary).")]
        public StatisticResetIntervalOption versionChangeInterval;

        /// <summary>
        /// This is also a plain enum. Whatever value it holds is always sent, so the request never
        /// leaves the aggregation method unset.
        /// </summary>
        [Tooltip("The aggregation method to use in updating the statistic (defaults to last).")]
        public StatisticAggregationMethod aggregationMethod;

        /// <summary>
        /// ObjectType limits this variable to the wrapper type, so it can be read back as that type
        /// in later actions.
        /// </summary>
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Created statistic definition.")]
        [ObjectType(typeof(PlayerStatisticDefinition))]
        public FsmObject statisticDefinition;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        /// <summary>
        /// The statistic name is read once here. Both enum fields are copied into the request as
        /// they stand.
        /// </summary>
        public override void OnEnter()
        {
            //How to find a request type? Search the namespace to use, look for the request type, you can also view the properties, if allowing to get or set it...
            CreatePlayerStatisticDefinitionRequest request = new CreatePlayerStatisticDefinitionRequest
            {
                StatisticName = statisticName.Value,
                VersionChangeInterval = versionChangeInterval,
                AggregationMethod = aggregationMethod
            };

            //Begin the execution of the CreatePlayerStatisticDefinition request.
            PlayFabAdminAPI.CreatePlayerStatisticDefinition(request, result =>
            {
                /*
                 * Function: Handles result of the call, will get called when a result arrives.
                 * Result: CreatePlayerStatisticDefinitionResult.
                 * Definition: //This only returns the statistic definition.
                 */

                //If getting data, set here.
                //If you need to set/get more sub data results, you should make a new resulting file based on (expected) results and set that internally to another set of results, this one requires additional internal results.
                PlayerStatisticDefinition convertToPlaymakr = ScriptableObject.CreateInstance<PlayerStatisticDefinition>();
                // The single SDK definition returned by the server is wrapped in a new
                // ScriptableObject, because FsmObject holds only Unity objects.
                convertToPlaymakr.playerStatisticDefinition = result.Statistic;
                // The new wrapper replaces any object set by an earlier run.
                statisticDefinition.Value = convertToPlaymakr;

                //Outcome of your request logic, leave blank per your requirements, here's an example done properly.
                if (log)
                    Debug.Log("PVUELog - Creating Player Statistic Definition was successful!");

                // The output is set before Finish, so the next state can read the created
                // definition.
                Finish();
            }, errorCall =>
            {
                //Handles error calls, will get called when there's an error.
                //Give client feedback.
                Debug.Log("PVUELog - There was an error Creating Player Statistic Definition! The error is: '" + errorCall.Error + "'!");

                //Set error and set that for playmaker.
                error.Value = errorCall.Error.ToString();

                //Fire an error event (set this up in your FSM), when this happens an event can be fired off to get the error from the log channel (set this up in your FSM).
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
