/*
 * Fetches the local user's friend list and stores it in friends as an array of ScriptableObject
 * wrappers. Both include flags are read from their FSM variables on entry and sent on every call.
 * When the reply arrives, each returned friend record is wrapped in a new FriendInfo instance, the
 * array replaces friends, and the action finishes. On failure the error text is stored and
 * errorEvent is sent without finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the current friend list for the local user, constrained to users who have PlayFab accounts. Friends from linked accounts (Facebook, Steam) are also included. You may optionally exclude some linked services' friends.")]
	public class PVUEActionsClientGetFriendsList : FsmStateAction
	{
		[ActionSection ("Request Properties")] 
		[Tooltip("Indicates whether Steam service friends should be included in the response. Default is true.")]
		public FsmBool includeSteamFriends;
		[Tooltip("Indicates whether Facebook friends should be included in the response. Default is true.")]
		public FsmBool includeFacebookFriends;

		[ActionSection ("Response Properties")] 
		[Tooltip("Array of friends found. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.FriendInfo))]
		public FsmArray friends;

		[ActionSection ("Miscellaneous Properties")] 
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;				

		public override void OnEnter()
		{		
			var request = new PlayFab.ClientModels.GetFriendsListRequest
			{
				IncludeSteamFriends = includeSteamFriends.Value,
				IncludeFacebookFriends = includeFacebookFriends.Value
			};	

			PlayFabClientAPI.GetFriendsList(request, (PlayFab.ClientModels.GetFriendsListResult result) => {
				// The array is sized to the returned count, so an empty list gives an empty array
				// rather than leaving the previous friends in place.
				var items = new WeltaLin.ClientModels.FriendInfo[result.Friends.Count];
				for (int i = 0;i < result.Friends.Count;++i)
				{
					// A fresh wrapper is created for each friend on every call.
					items[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.FriendInfo > ();
					items[i].friendInfo = result.Friends[i];
				}

				this.friends.Values = items;

				if(log == true)
				{
					Debug.Log ("PVUELog - Getting Friends List was successful (Client)!");
				}

				Finish();			
			}, (errorCall) => 
			{
				Debug.Log("PVUELog - There was an error Getting Friends List (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			}, null, null);											
		}							
	}
}
