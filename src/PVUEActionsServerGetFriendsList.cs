/*
 * Fetches a player's friend list from the PlayFab server API and exposes it to the state machine
 * as an array of Unity objects. OnEnter builds the request from the player ID and the two include
 * flags, then calls GetFriendsList asynchronously. The success callback wraps each returned friend
 * record in a new FriendInfo ScriptableObject, stores the array in friends and calls Finish. The
 * error callback stores the error text and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the current friends for the user with PlayFabId, constrained to users who have PlayFab accounts. Friends from linked accounts (Facebook, Steam) are also included. You may optionally exclude some linked services' friends.")]
	public class PVUEActionsServerGetFriendsList : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("PlayFab identifier of the player whose friend list to get.")]
		public FsmString playfabID;
		
		[Tooltip("Indicates whether Steam service friends should be included in the response. Default is true.")]
		public FsmBool includeSteamFriends;
		
		[Tooltip("Indicates whether Facebook friends should be included in the response. Default is true.")]
		public FsmBool includeFacebookFriends;

		[ActionSection("Response Properties")]
		[Tooltip("Array of friends found. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.FriendInfo), "",0,0,65536)]
		public FsmArray friends;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			var data = new GetFriendsListRequest();
			data.PlayFabId = playfabID.Value;
			data.IncludeSteamFriends = (bool)includeSteamFriends.Value;
			data.IncludeFacebookFriends = (bool)includeFacebookFriends.Value;
			
			PlayFabServerAPI.GetFriendsList(data, result =>
			{
				// The wrapper array is sized to the returned list, so an empty friend list yields
				// an empty array and the action still finishes.
				WeltaLin.ServerModels.FriendInfo[] friendlist = new WeltaLin.ServerModels.FriendInfo[result.Friends.Count];
				for(int i = 0; i < result.Friends.Count; i ++)
				{
					// Each SDK friend record goes into its own ScriptableObject because an FSM
					// array of object type holds Unity objects rather than plain SDK classes.
					// Three friends create three new instances on every run.
					friendlist[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.FriendInfo>();
					friendlist[i].friendInfo = result.Friends[i];
				}
				// Assigning Values replaces any list left from an earlier run.
				friends.Values = friendlist;
				if (log)
				{
					Debug.Log("PVUELog - Getting Friends List was successful (Server)!");
				}
				Finish();
			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Getting Friends List (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event (errorEvent);
			});
		}
	}
}
