/*
 * Gets the version history of one statistic from the PlayFab client API inside a PlayMaker state.
 * OnEnter sends a GetPlayerStatisticVersionsRequest with the statistic name and returns before the
 * reply arrives. On success, each returned version is wrapped in a new WeltaLin
 * PlayerStatisticVersion ScriptableObject, the wrappers replace statisticVersions' contents and
 * Finish is called. On failure, the error text goes to error and errorEvent is sent.
 */
using System.Collections.Generic;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;
using UnityEngine;
using PlayerStatisticVersion = WeltaLin.ClientModels.PlayerStatisticVersion;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the information on the available versions of the specified statistic.")]
    public class PVUEActionsClientGetPlayerStatisticVersions : FsmStateAction
    {
		//Request Properties.
		[ActionSection("Request Properties")]
        [Tooltip("Unique name of the statistic.")]
        public FsmString statisticName;

		//Response Properties.
		[ActionSection("Response Properties")]
		[Tooltip("Version change history of the statistic. (Read Only)")]
		[ArrayEditor(typeof(PlayerStatisticVersion))]
        public FsmArray statisticVersions;

		//Miscellaneous Properties.
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent by the failure callback for any error from the versions call.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        /// <summary>
        /// No Reset override here, so the fields keep their values when the action is reset.
        /// </summary>
        public override void OnEnter()
        {
            //Create the Player Statistic Versions Request Object.
            GetPlayerStatisticVersionsRequest request = new GetPlayerStatisticVersionsRequest
            {
                StatisticName = statisticName.Value
            };

            //Get Player Statistic Versions.
            PlayFab.PlayFabClientAPI.GetPlayerStatisticVersions(request, result =>
            {
                //Get the List of Statistic Versions and Turn it Into a Usable Format.
                PlayerStatisticVersion[] newStatisticVersions = new PlayerStatisticVersion[result.StatisticVersions.Count];
                // Copies in order by index; for example, three versions become a three-slot array
                // with slot 0 wrapping the first returned. An empty list gives an empty array, and
                // the action still finishes.
                for (int i = 0; i < result.StatisticVersions.Count; i++)
                {
                    // CreateInstance builds the ScriptableObject wrapper that the FsmArray is
                    // declared to hold.
                    newStatisticVersions[i] = ScriptableObject.CreateInstance<PlayerStatisticVersion>();
                    newStatisticVersions[i].playerStatisticVersion = result.StatisticVersions[i];
                }

                //Give it to the Output Properties.
                statisticVersions.Values = newStatisticVersions;
                
                if (log)
                {
                    Debug.Log("PVUELog - Getting Player Statistics Versions was successful (Client)!");
                }

                // This is the only call to Finish, so the state stays active until a successful
                // reply.
                Finish();
            }, (errorCall) =>
            {
                // Logged whether or not log is set.
                Debug.Log("PVUELog - There was an error Getting Player Statistics Versions (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // No Finish on this path; the state leaves only through whatever errorEvent
                // triggers.
                this.Fsm.Event(errorEvent);
            });
        }
    }
}
