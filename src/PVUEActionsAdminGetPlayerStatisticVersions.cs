/*
 * Action's Function: Retrieves the information on the available versions of the specified statistic.
 */

using HutongGames.PlayMaker;
using PlayFab;
//Specifc Namespaces here:
using PlayFab.AdminModels;
using PlayerStatisticVersion = WeltaLin.AdminModels.PlayerStatisticVersion;
using UnityEngine;
using Ionic.Zlib;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Lists the version history of one statistic, one wrapper object per version.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the information on the available versions of the specified statistic.")]
    public class PVUEActionsAdminGetPlayerStatisticVersions : FsmStateAction
    {
        //Add new variables here that will be public and seen in the editor, this allows to to set them and graph the results using playmaker.

        //Action Category
        [ActionSection("Request Properties")]

        [Tooltip("Unique name of the statistic.")]
        public FsmString statisticName;

        /// <summary>
        /// This is replaced as a whole on every successful reply. It holds only the versions of the
        /// statistic named in the request.
        /// </summary>
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(PlayerStatisticVersion), "", 0, 0, 65536)]
        [Tooltip("Version change history of the statistic. (Read Only)")]
        public FsmArray playerStatistics;

        /// <summary>
        /// The error callback sets this before errorEvent fires.
        /// </summary>
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// This flag gates only the success message.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        /// <summary>
        /// The statistic name is read once here and sent as the only request field.
        /// </summary>
        public override void OnEnter()
        {
            //How to find a request type? Search the namespace to use, look for the request type, you can also view the properties, if allowing to get or set it...
            GetPlayerStatisticVersionsRequest request = new GetPlayerStatisticVersionsRequest
            {
                StatisticName = statisticName.Value
            };

            //Begin the execution of the GetPlayerStatisticVersions request.
            PlayFabAdminAPI.GetPlayerStatisticVersions(request, result =>
            {
                /*
                 * Function: Handles result of the call, will get called when a result arrives.
                 * Result: GetPlayerStatisticVersionsResult.
                 * Definition: //Identifying information of the title's statistic that was requested.
                 */

                //If getting data, set here.
                //If you need to set/get more sub data results, you should make a new resulting file based on (expected) results and set that internally to another set of results, this one requires additional internal results.
                PlayerStatisticVersion[] convertToPlaymakr = new PlayerStatisticVersion[result.StatisticVersions.Count];
                // Each version model gets its own new ScriptableObject wrapper, because the FSM
                // array stores Unity objects. No versions gives an empty array.
                for (int i = 0; i < result.StatisticVersions.Count; i++)
                {
                    convertToPlaymakr[i] = ScriptableObject.CreateInstance<PlayerStatisticVersion>();
                    // The wrappers keep the order of the server's list.
                    convertToPlaymakr[i].playerStatisticVersion = result.StatisticVersions[i];
                }
                //Sets result to the FSM value.
                playerStatistics.Values = convertToPlaymakr;

                //Outcome of your request logic, leave blank per your requirements, here's an example done properly.
                if (log)
                    Debug.Log("PVUELog - Getting Player Statistic Versions was successful!");

                // The output is set before Finish, so the next state sees the new history.
                Finish();
            }, errorCall =>
            {
                //Handles error calls, will get called when there's an error.
                //Give client feedback.
                Debug.Log("PVUELog - There was an error Getting Player Statistic Versions! The error is: '" + errorCall.Error + "'!");

                //Set error and set that for playmaker.
                error.Value = errorCall.Error.ToString();

                //Fire an error event (set this up in your FSM), when this happens an event can be fired off to get the error from the log channel (set this up in your FSM).
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
