/*
 * Adds a friend to a given player's friend list through the PlayFab server API. OnEnter copies the
 * player's ID and the four friend identifiers into one request and calls AddFriend asynchronously.
 * Success ends the action with Finish, while failure stores the error text and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Adds the Friend user to the friendlist of the user with PlayFabId. At least one of FriendPlayFabId,FriendUsername,FriendEmail, or FriendTitleDisplayName should be initialized.")]
	public class PVUEActionsServerAddFriend : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("PlayFab identifier of the player to add a new friend.")]
		public FsmString playfabID;
		
		[Tooltip("The PlayFab identifier of the user being added.")]
		public FsmString friendPlayfabID;
		
		[Tooltip("The PlayFab username of the user being added.")]
		public FsmString friendUserName;
		
		[Tooltip("Email address of the user being added.")]
		public FsmString friendEmail;
		
		[Tooltip("Title-specific display name of the user to being added.")]
		public FsmString friendTitleDisplayName;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			var data = new AddFriendRequest();
			data.PlayFabId = playfabID.Value;
			// All four friend identifiers are copied as entered, so whichever ones the designer
			// fills in are sent together with the rest.
			data.FriendPlayFabId = friendPlayfabID.Value;
			data.FriendUsername = friendUserName.Value;
			data.FriendEmail = friendEmail.Value;
			data.FriendTitleDisplayName = friendTitleDisplayName.Value;
			
			// Nothing from the result is read; reaching the success callback is the only sign that
			// the friend was added.
			PlayFabServerAPI.AddFriend(data, result =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Adding Friend was successful (Server)!");
				}
				Finish();
			}, errorCall =>
			{
				// On failure Finish is not called; the state is left through the errorEvent
				// transition instead.
				Debug.Log("PVUELog - There was an error Adding Friend (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event (errorEvent);
			});
		}
	}
}
