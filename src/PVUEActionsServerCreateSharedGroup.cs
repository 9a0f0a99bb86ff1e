/*
 * Creates a shared group through the PlayFab server API from a PlayMaker state and stores the
 * group ID the server returns. The request is sent in OnEnter and the state stays active until a
 * callback runs. Success writes the returned ID and finishes the action. Failure writes the error
 * code to error and fires errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using UnityEngine;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Requests the creation of a shared group object, containing key/value pairs which may be updated by all members of the group. Upon creation, the current user will be the only member of the group.")]
	public class PVUEActionsServerCreateSharedGroup : FsmStateAction
	{
		//Request Inputs
		[ActionSection("Request Properties")]
		[Tooltip("Unique identifier for the shared group (a random identifier will be assigned, if one is not specified).")]
		public FsmString shareGroupID;

		//Response Outputs
		[ActionSection("Response Properties")]
		[Tooltip("Unique identifier for the shared group. (Read Only)")]
		public FsmString shareGroupIDResponse;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			var request = new CreateSharedGroupRequest
			{
				SharedGroupId = shareGroupID.Value
			};
			PlayFabServerAPI.CreateSharedGroup(request, (result) =>
			{
				// The ID is read back from the result, not copied from the input, so it holds the
				// server's value even when shareGroupID was left empty.
				shareGroupIDResponse.Value = result.SharedGroupId;
				if (log){
					Debug.Log("PVUELog - Adding Shared Group Members was successful (Server)!");
				}
				Finish();
            }, (errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Adding Shared Group Members (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
            });

		}    
	}
}
