/*
 * Removes a list of players from a PlayFab shared group. OnEnter copies the playfabIDs array into
 * a string list, sends it with shareGroupID and waits for a callback. Success optionally logs and
 * finishes. Failure always logs, copies the error text to error and fires errorEvent without
 * calling Finish. No response data is stored.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System.Collections.Generic;

using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Removes users from the set of those able to update the shared data and the set of users in the group. Only users in the group can remove members. If as a result of the call, zero users remain with access, the group and its associated data will be deleted.")]
	public class PVUEActionsClientRemoveSharedGroupMembers : FsmStateAction{
		
		#region Request Properties

		[ActionSection ( "Request Properties" )] 
		[RequiredField]
		[Tooltip("Unique identifier for the shared group.")]
		public FsmString shareGroupID;
		
		[RequiredField]
		[ArrayEditor( VariableType.String)]
		[Tooltip("An array of unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmArray playfabIDs;

		#endregion
		
		#region Miscellaneous Properties

		[ActionSection ( "Miscellaneous Properties" )]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#endregion
		
		public override void OnEnter()
		{
			// Every element is copied in order; one that is not a string becomes a null entry, and
			// an empty input sends an empty list rather than null.
			List<string> playIDs = new List<string>();
			for( int index = 0; index < playfabIDs.Values.Length; index++ )
			{
				playIDs.Add( playfabIDs.Values[ index ] as string );
			}
		
			RemoveSharedGroupMembersRequest request = new RemoveSharedGroupMembersRequest{ SharedGroupId = shareGroupID.Value, 
																						   PlayFabIds = playIDs };

			PlayFabClientAPI.RemoveSharedGroupMembers(request, (result) => 
				{
					if( log == true )	Debug.Log("PVUELog - Removing Shared Group Members was successful (Client)!");
					Finish();
				},
				(errorCall) =>
				{
					Debug.Log("PVUELog - There was an error Removing Shared Group Members (Client)! The error is: '" + errorCall.Error + "'!");
					
					// Because Finish is not called, the state remains active after an error unless
					// errorEvent leads to a transition.
					error.Value = errorCall.Error.ToString();
					
					Fsm.Event(errorEvent);
				});
		}
	}
}
