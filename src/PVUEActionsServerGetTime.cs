/*
 * Fetches the current server time through the PlayFab server API and stores it as text in time,
 * finishing the action on success. On failure it stores the error text and fires errorEvent
 * instead.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip ("Retrieves the current server time.")]
	public class PVUEActionsServerGetTime : FsmStateAction
	{
		[ActionSection ("Response Properties")]
		[Tooltip ("Current server time when the request was received, in UTC. (Read Only)")]
		public FsmString time;

		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter ()
		{
			GetTimeRequest newRequest = new GetTimeRequest();
			PlayFabServerAPI.GetTime (newRequest,
				result => {
					// ToString on the DateTime uses the current culture's format, so the stored
					// text depends on the machine's locale settings.
					time.Value = result.Time.ToString();
					if (log)
						Debug.Log ("PVUELog - Getting Time was successful (Server)!");
					Finish ();
				}, errorCall => {
					Debug.Log ("PVUELog - There was an error Getting Time (Server)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString ();
					Fsm.Event (errorEvent);
				});
		}
    }
}
