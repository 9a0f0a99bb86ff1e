/*
 * Adds a list of player IDs to an existing shared group on behalf of the signed-in player. OnEnter
 * copies the FSM string array into the List<string> the request needs, sends the call and finishes
 * on success. On failure it stores the error code, fires errorEvent and does not finish. The
 * success reply carries no data, so nothing is written back.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using System.Collections.Generic;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	// Implements: https://api.playfab.com/Documentation/Client/method/AddSharedGroupMembers
	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Adds users to the set of those able to update both the shared data, as well as the set of users in the group. Only users in the group can add new members.")]

	public class PVUEActionsClientAddSharedGroupMembers : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique identifier for the shared group.")]
		public FsmString shareGroupID;
		
		[RequiredField]
		[Tooltip("An array of unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray playfabIDs;		

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		
		public override void OnEnter()
		{
			List<string> myPlayfabIDs = new List<string>();

			// Entries are copied in order; the `as` cast turns any non-string element into null
			// instead of throwing, and duplicates pass through unchanged.
			for (int i = 0; i < playfabIDs.Values.Length; i++)
			{
				myPlayfabIDs.Add(playfabIDs.Values[i] as string);
			}

			// Create request object (Some info as comments only, avaliable ones are in the request)
			AddSharedGroupMembersRequest request = new AddSharedGroupMembersRequest();	
			request.SharedGroupId = shareGroupID.Value;
			// The request gets the new list rather than the FSM array, so later edits to the array
			// do not change a request already sent.
			request.PlayFabIds = myPlayfabIDs;

			PlayFabClientAPI.AddSharedGroupMembers(request, new System.Action <AddSharedGroupMembersResult>(
				(result) => 
				{       
					// Handle request results (Some info as comments only, avaliable ones are in the request)
					if (log)
					{
						Debug.Log("PVUELog - Adding Shared Group Members was successful (Client)!");
					}
					
					Finish ();
				}), new System.Action<PlayFabError>(
					(errorCall) => 
					{
						Debug.Log("PVUELog - There was an error Adding Shared Group Members (Client)! The error is: '" + errorCall.Error + "'!");

						// The code name is stored before errorEvent fires, so the state the event
						// leads to can read it on entry.
						error.Value = errorCall.Error.ToString();

						Fsm.Event(errorEvent);
					}));
		}
	}
}
