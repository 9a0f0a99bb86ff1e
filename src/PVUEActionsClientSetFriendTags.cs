/*
 * Replaces the tag list on one friend of the local user with the strings held in an FSM array. The
 * array is copied into a new list on entry and sent with the friend's ID. Success finishes the
 * action, and failure stores the error text and sends errorEvent without finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Updates the tag list for a specified user in the friend list of the local user.")]
	public class PVUEActionsClientSetFriendTags : FsmStateAction
	{
		[ActionSection ("Request Properties")] 
		[Tooltip("PlayFab identifier of the friend account to which the tag(s) should be applied.")]
		public FsmString friendPlayfabID;
		[ArrayEditor(VariableType.String)]
		[Tooltip("Array of tags to set on the friend account.")]
		public FsmArray tags;

		[ActionSection ("Miscellaneous Properties")] 
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;				

		public override void OnEnter()
		{					
			List<string> someTags = new List<string>();
			// Each element is cast with as, so an element that is not a string enters the list as
			// null instead of throwing. An empty array sends an empty tag list.
			for (int j = 0;j < this.tags.Values.Length;++j)
			{
				someTags.Add(this.tags.Values[j] as string);
			}

			var request = new PlayFab.ClientModels.SetFriendTagsRequest
			{
				FriendPlayFabId = friendPlayfabID.Value,
				Tags = someTags
			};	

			PlayFabClientAPI.SetFriendTags(request, (PlayFab.ClientModels.SetFriendTagsResult result) => {	
				if(log == true)
				{
					Debug.Log ("PVUELog - Setting Friend Tags was successful (Client)!");
				}

				Finish();			
			}, (errorCall) => 
			{
				Debug.Log("PVUELog - There was an error Setting Friend Tags (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			}, null, null);											
		}							
	}
}
