/*
 * Asks the PlayFab admin API to reset every statistic of the user named by playfabID as soon as
 * the PlayMaker state is entered. On success the action finishes, with an optional log line. On
 * failure it logs, copies the error text into error and raises errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Completely removes all statistics for the specified user, for the current game.")]
	public class PVUEActionsAdminResetUserStatistics : FsmStateAction {

		[ActionSection("Request Properties")]
		[RequiredField, Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		

		public override void OnEnter() {

			ResetUserStatisticsRequest Request = new ResetUserStatisticsRequest () {
				PlayFabId = playfabID.Value
			};

			// The call is asynchronous: OnEnter returns at once, and one of the two callbacks
			// later either ends the action or redirects the state.
			PlayFabAdminAPI.ResetUserStatistics(Request, (result) => {

				if (log) {
					Debug.Log ("PVUELog - Resetting User Statistics was successful!");
				}

				Finish ();

			}, (errorCall) => {

				// This line is logged whether or not log is set; only the success message depends
				// on it.
				Debug.Log("PVUELog - There was an error Resetting User Statistics! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// Finish is not called on this path, so only a transition on errorEvent moves the
				// FSM out of this state.
				Fsm.Event (errorEvent);

			
			});

		}

	}

}
