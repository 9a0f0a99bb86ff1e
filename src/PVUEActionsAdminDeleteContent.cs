/*
 * PlayMaker action that asks the PlayFab Admin API to delete the content item under key when the
 * state is entered. The call is asynchronous. On success it calls Finish. On failure it logs,
 * stores the error text and sends errorEvent without calling Finish, so the state leaves only
 * through that event.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// PVUE Action
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Delete a content file from the title.")]
	public class PVUEActionsAdminDeleteContent : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Key of the content item to upload, usually formatted as a path, e.g. images/a.png.")]
		public FsmString key;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			//Set Content Delete Request
			var request = new DeleteContentRequest{ Key = key.Value };
			
			//Check the returning for success events
			PlayFab.PlayFabAdminAPI.DeleteContent(request, delegate(BlankResult result)
			{
				// Only the success message depends on log; the failure message below is written
				// regardless.
				if(log)
				{
					Debug.Log("PVUELog - Deleting Content was successful!");
				}
				Finish();
			}, delegate(PlayFab.PlayFabError errorCall)
			{
				//Add the debug error log
				Debug.Log ("PVUELog - There was an error Deleting Content! The error is: '" + errorCall.Error + "'!");
				
				// Set before the event fires so that states reached through errorEvent can read
				// the failure reason.
				error.Value = errorCall.Error.ToString();
				
				//Fire Off the error event
				Fsm.Event(errorEvent);
			});
		}
	}
}
