/*
 * Removes one friend from a player's friend list through the PlayFab server API. OnEnter sends the
 * player ID and the friend's ID in a RemoveFriend request; success calls Finish, and failure
 * stores the error text and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Removes the specified friend from the the user's friend list.")]
	public class PVUEActionsServerRemoveFriend : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("PlayFab identifier of the friend account which is to be removed.")]
		public FsmString playfabID;
		
		[RequiredField]
		[Tooltip("PlayFab identifier of the friend account which is to be removed.")]
		public FsmString friendPlayfabID;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			var data = new RemoveFriendRequest();
			// playfabID fills PlayFabId, the player whose list is changed, and friendPlayfabID
			// fills FriendPlayFabId, the entry taken off that list.
			data.PlayFabId = playfabID.Value;
			data.FriendPlayFabId = friendPlayfabID.Value;
			
			// No result data is used; the action only waits for one of the two callbacks before
			// leaving the state.
			PlayFabServerAPI.RemoveFriend(data, result =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Removing Friend was successful (Server)!");
				}
				Finish();
			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Removing Friend (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event (errorEvent);
			});
		}
	}
}
