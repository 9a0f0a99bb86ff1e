/*
 * Removes players from a PlayFab shared group from a PlayMaker state. OnEnter copies the ID array
 * into a list and sends it with the group ID. Success optionally logs and finishes the action,
 * while an error stores its text and fires errorEvent without finishing.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip ("Removes users from the set of those able to update the shared data and the set of users in the group. Only users in the group can remove members. If as a result of the call, zero users remain with access, the group and its associated data will be deleted.")]
	public class PVUEActionsServerRemoveSharedGroupMembers : FsmStateAction
	{
		[ActionSection ("Request Properties")]
		[RequiredField]
		[Tooltip ("Unique identifier for the shared group.")]
		public FsmString shareGroupID;

		[RequiredField]
		[Tooltip ("An array of unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		[ArrayEditor (VariableType.String, "", 0, 0, 65536)] 
		public FsmArray playfabIDs;
		
		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter ()
		{
			// Each element is cast to string, so a non-string entry is sent as null; an empty
			// array sends an empty list, not null.
			List<string> tempIDs = new List<string> ();
			for (int i = 0; i < playfabIDs.Values.Length; i++) {
				tempIDs.Add (playfabIDs.Values [i] as string);
			}

			RemoveSharedGroupMembersRequest newRequest = new RemoveSharedGroupMembersRequest
            {
                SharedGroupId = shareGroupID.Value,
                PlayFabIds = tempIDs
			};
			PlayFabServerAPI.RemoveSharedGroupMembers (newRequest,
                result => {
				if (log)
					Debug.Log ("PVUELog - Removing Shared Group Members was successful (Server)!");
				Finish();
			}, errorCall => {
				Debug.Log ("PVUELog - There was an error Removing Shared Group Members (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
    }
}
