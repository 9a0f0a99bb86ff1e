/*
 * Creates a new shared group whose first and only member is the signed-in player, optionally under
 * a chosen ID, and reports the ID the server actually used. OnEnter sends the request. The success
 * callback writes that ID to shareGroupIDResponse and calls Finish. The failure callback stores
 * the error code and fires errorEvent without finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	// Requests the creation of a shared group object, containing key/value pairs which may be updated by all members
	// of the group. Upon creation, the current user will be the only member of the group.
	
	// Implements: https://api.playfab.com/Documentation/Client/method/CreateSharedGroup
	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Requests the creation of a shared group object, containing key/value pairs which may be updated by all members of the group. Upon creation, the current user will be the only member of the group.")]

	public class PVUEActionsClientCreateSharedGroup : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[Tooltip("Unique identifier for the shared group (a random identifier will be assigned, if one is not specified).")]
		public FsmString shareGroupID;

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
			// Create request object (Some info as comments only, avaliable ones are in the request)
			CreateSharedGroupRequest request = new CreateSharedGroupRequest();	
			request.SharedGroupId = shareGroupID.Value;

			PlayFabClientAPI.CreateSharedGroup(request, new System.Action <CreateSharedGroupResult>(
				(result) => 
				{       
					// Handle request results (Some info as comments only, avaliable ones are in the request)
					shareGroupIDResponse.Value = result.SharedGroupId;
					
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
