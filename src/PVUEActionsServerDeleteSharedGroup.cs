/*
 * Deletes a PlayFab shared group by ID from a PlayMaker state. OnEnter sends the request; the
 * success callback optionally logs and finishes the action, and the error callback stores the
 * error text and fires errorEvent without finishing.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip ("Deletes a shared group, freeing up the shared group ID to be reused for a new group.")]
	public class PVUEActionsServerDeleteSharedGroup : FsmStateAction
	{
		[ActionSection ("Request Properties")]
		[Tooltip ("Unique identifier for the shared group (a random identifier will be assigned, if one is not specified).")]
		public FsmString shareGroupID;

		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;

		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter ()
		{
			// The ID is sent as it stands; this action supplies no fallback when it is empty.
			DeleteSharedGroupRequest newRequest = new DeleteSharedGroupRequest
            {
                SharedGroupId = shareGroupID.Value
			};
			PlayFabServerAPI.DeleteSharedGroup (newRequest,	
                result => {
				if (log)
					Debug.Log ("PVUELog - Deleting Shared Group Members was successful (Server)!");
				Finish();
			}, errorCall => {
				Debug.Log ("PVUELog - There was an error Deleting Shared Group Members (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
