/*
 * Sends a request to add a friend to the local user's list, matched by any of four identifiers,
 * and reports whether the backend created the link. All four FSM strings are copied into the
 * request on entry, and the backend decides which one it matches on. The reply arrives
 * asynchronously: success stores Created in created and finishes, while failure stores the error
 * text and sends errorEvent without finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Adds the PlayFab user, based upon a match against a supplied unique identifier, to the friend list of the local user. At least one of FriendPlayFabId,FriendUsername,FriendEmail, or FriendTitleDisplayName should be initialized.")]
	public class PVUEActionsClientAddFriend : FsmStateAction
	{
		[ActionSection ("Request Properties")] 
		[Tooltip("PlayFab identifier of the user to attempt to add to the local user's friend list.")]
		public FsmString friendPlayfabID;
		[Tooltip("PlayFab username of the user to attempt to add to the local user's friend list.")]
		public FsmString friendUserName;
		[Tooltip("Email address of the user to attempt to add to the local user's friend list.")]
		public FsmString friendEmail;
		[Tooltip("Title-specific display name of the user to attempt to add to the local user's friend list.")]
		public FsmString friendTitleDisplayName;

		[ActionSection ("Response Properties")] 
		[Tooltip("True if the friend request was processed successfully. (Read Only)")]
		public FsmBool created;

		[ActionSection ("Miscellaneous Properties")] 
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;				

		public override void OnEnter()
		{		
			// Unset identifier variables are still copied, so the request carries every field
			// whether or not it was filled.
			var request = new PlayFab.ClientModels.AddFriendRequest
			{
				FriendPlayFabId = friendPlayfabID.Value,
				FriendUsername = friendUserName.Value,
				FriendEmail = friendEmail.Value,
				FriendTitleDisplayName = friendTitleDisplayName.Value
			};	

			PlayFabClientAPI.AddFriend(request, (PlayFab.ClientModels.AddFriendResult result) => {
				// created is only written on success; after a failure it keeps its earlier value.
				created.Value = result.Created;

				if(log == true)
				{
					Debug.Log ("PVUELog - Adding Friend was successful (Client)!");
				}

				Finish();			
			}, (errorCall) => 
			{
				// Errors are logged whatever the log flag is, unlike the success message.
				Debug.Log("PVUELog - There was an error Adding Friend (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			}, null, null);											
		}							
	}
}
