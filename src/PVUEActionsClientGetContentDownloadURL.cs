/*
 * Requests a download URL for one title content key and writes it to url once the backend replies.
 * OnEnter only sends the request, and the action stays active until the success callback stores
 * the URL and calls Finish. On failure the error text is stored and errorEvent is sent, but Finish
 * is not called, so the state is left through that event.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("This API retrieves a pre-signed URL for accessing a content file for the title. A subsequent HTTP GET to the returned URL will attempt to download the content. A HEAD query to the returned URL will attempt to retrieve the metadata of the content. Note that a successful result does not guarantee the existence of this content - if it has not been uploaded, the query to retrieve the data will fail.")]
	public class PVUEActionsClientGetContentDownloadURL : FsmStateAction
	{
		[ActionSection ("Request Properties")] 
		[RequiredField]
		[Tooltip("Key of the content item to fetch, usually formatted as a path, e.g. images/a.png.")]
		public FsmString key;
		[Tooltip("HTTP method to fetch item - GET or HEAD. Use HEAD when only fetching metadata. Default is GET.")]
		public FsmString httpMethod;
		[Tooltip("True if download through CDN. CDN provides better download bandwidth and time. However, if you want latest, non-cached version of the content, set this to false. Default is true.")]
		public bool thruCDN;

		[ActionSection ("Response Properties")] 
		[Tooltip("URL for downloading content via HTTP GET or HEAD method. The URL will expire in 1 hour.")]
		public FsmString url;

		[ActionSection ("Miscellaneous Properties")] 
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;				

		/// <summary>
		/// Runs when the action is added or reset in the editor. Only thruCDN gets a default here;
		/// the string fields keep whatever they held.
		/// </summary>
		public override void Reset()
		{					
			thruCDN = true;
		}

		public override void OnEnter()
		{		
			// Every field is copied from the FSM at entry, so later changes to the variables do
			// not affect a request already sent.
			var request = new PlayFab.ClientModels.GetContentDownloadUrlRequest
			{
				Key = key.Value,
				HttpMethod = httpMethod.Value,
				ThruCDN = thruCDN
			};	

			// Runs later, when the reply arrives, not inside OnEnter.
			PlayFabClientAPI.GetContentDownloadUrl(request, (PlayFab.ClientModels.GetContentDownloadUrlResult result) => {				
				url.Value = result.URL;

				if(log == true)
				{
					Debug.Log ("PVUELog - Getting Content Download URL was successful (Client)!");
				}

				Finish();			
			}, (errorCall) => 
			{
				Debug.Log("PVUELog - There was an error Getting Content Download URL (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			}, null, null);											
		}							
	}
}
