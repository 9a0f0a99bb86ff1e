using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab.ServerModels;
using PlayFab;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions {


    /// <summary>
    /// Updates the values of the specified title-specific statistics for the user.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the values of the specified title-specific statistics for the user.")]
	public class PVUEActionsServerUpdatePlayerStatistics : FsmStateAction {

        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("User for whom statistics are being requested.")]
        public FsmString playfabID;
        /// <summary>
        /// Each entry must be a non-null wrapper, because its inner statisticUpdate is read for
        /// every index.
        /// </summary>
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [Tooltip("Statistics to be updated with the provided values.")]
        [ArrayEditor(typeof(WeltaLin.ServerModels.StatisticUpdate), "", 0, 0, 65536)]
        public FsmArray statistics;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// The statistics are only forwarded. Finish runs on success only, and a failure leaves the
        /// action unfinished and fires errorEvent.
        /// </summary>
        public override void OnEnter() {

            // Convert the FsmArray into StatisticUpdate array.
            WeltaLin.ServerModels.StatisticUpdate[] statisticsParamArray = Array.ConvertAll(statistics.Values, v => (WeltaLin.ServerModels.StatisticUpdate)v);
			
			// One slot per wrapper in the same order, so updates reach the request in the order
			// set in the editor.
			PlayFab.ServerModels.StatisticUpdate[] statisticsArrayList = new PlayFab.ServerModels.StatisticUpdate[statisticsParamArray.Length];
            for (int i = 0; i < statisticsArrayList.Length; i++)
            {
                statisticsArrayList[i] = new PlayFab.ServerModels.StatisticUpdate();
                // The wrapper's inner PlayFab object itself goes into the request.
                statisticsArrayList[i] = statisticsParamArray[i].statisticUpdate;
            }

            // Converting the playfabID from FsmString into String.
            UpdatePlayerStatisticsRequest request = new UpdatePlayerStatisticsRequest
            {
				PlayFabId = playfabID.Value,
                Statistics = new List<PlayFab.ServerModels.StatisticUpdate>(statisticsArrayList)
            };

			//Send the request and wait for a successful response.
			PlayFabServerAPI.UpdatePlayerStatistics(request, result => {

                // Fire the log event if log turned on.
                if (log == true) {
					Debug.Log("PVUELog - Updating Player Statistics was successful (Server)!");
				}

				Finish();

			}, errorCall => {
				// Logged regardless of the log flag.
				Debug.Log("PVUELog - There was an error Updating Player Statistics (Server)! The error is: '" + errorCall.Error + "'!");
				
				// Store the error to get it from another actions and then! Send the Fire event
				error.Value = errorCall.Error.ToString();
				// error is stored before the event so the target state already has it.
				Fsm.Event(errorEvent);
			});
		}
	}
}
