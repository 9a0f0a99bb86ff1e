/*
 * Removes one friend, identified by PlayFab ID, from the local user's friend list. Only the ID is
 * sent, and nothing from the reply is stored. Success finishes the action, logging when log is
 * set. Failure writes the error text to error and sends errorEvent without calling Finish, so the
 * state stays active until that event moves it.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Removes the specified friend from the the user's friend list")]
	public class PVUEActionsClientRemoveFriend : FsmStateAction
	{
		[ActionSection ("Request Properties")] 
		[Tooltip("PlayFab identifier of the friend account which is to be removed.")]
		public FsmString friendPlayfabID;

		[ActionSection ("Miscellaneous Properties")] 
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;				

		public override void OnEnter()
		{		
			var request = new PlayFab.ClientModels.RemoveFriendRequest
			{
				FriendPlayFabId = friendPlayfabID.Value
			};	

			PlayFabClientAPI.RemoveFriend(request, (PlayFab.ClientModels.RemoveFriendResult result) => {	
				if(log == true)
				{
					Debug.Log ("PVUELog - Removing Friend was successful (Client)!");
				}

				Finish();			
			}, (errorCall) => 
			{
				Debug.Log("PVUELog - There was an error Removing Friend (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			}, null, null);											
		}							
	}
}
