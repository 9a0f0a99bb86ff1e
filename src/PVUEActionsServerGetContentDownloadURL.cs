/*
 * Requests a pre-signed download URL for one title content item from the PlayFab server API and
 * writes it into an FSM string. OnEnter copies the key, HTTP method and CDN flag into a request
 * and starts the asynchronous call, and the action stays active until a callback runs. On success
 * the URL is stored and Finish ends the action; on failure the error text is stored and errorEvent
 * is fired so the state machine can branch.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("This API retrieves a pre-signed URL for accessing a content file for the title. " +
		"A subsequent HTTP GET to the returned URL will attempt to download the content. " +
		"A HEAD query to the returned URL will attempt to retrieve the metadata of the content. " +
		"Note that a successful result does not guarantee the existence of this content - if it has not been uploaded, " +
		"the query to retrieve the data will fail.")]
	public class PVUEActionsServerGetContentDownloadURL : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Key of the content item to fetch, usually formatted as a path, e.g. images/a.png.")]
		public FsmString key;
		
		[Tooltip("HTTP method to fetch item - GET or HEAD. Use HEAD when only fetching metadata. Default is GET.")]
		public FsmString httpMethod;
		
		[Tooltip("True if download through CDN. CDN provides better download bandwidth and time. However, if you want latest, non-cached version of the content, set this to false. Default is true.")]
		public bool thruCDN;
		
		[ActionSection("Response Properties")]
		[Tooltip("URL for downloading content via HTTP GET or HEAD method. The URL will expire in 1 hour.")]
		public FsmString url;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void Reset()
		{
			// Reset runs when the action is added or reset in the editor, so new instances start
			// with CDN delivery turned on.
			thruCDN = true;
		}

		public override void OnEnter()
		{
			var data = new GetContentDownloadUrlRequest();
			data.Key = key.Value;
			data.HttpMethod = httpMethod.Value;
			data.ThruCDN = thruCDN;
			// The call returns at once and one of the two callbacks fires later, so url is not yet
			// set when OnEnter returns.
			PlayFabServerAPI.GetContentDownloadUrl(data, result =>
			{
				url.Value = result.URL;
				if (log)
				{
					Debug.Log("PVUELog - Getting Content Download URL was successful (Server)!");
				}
				Finish();
			}, errorCall =>
			{
				// Errors are logged whatever log is set to; log only gates the success message.
				Debug.Log("PVUELog - There was an error Getting Content Download URL (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event (errorEvent);
			});
		}
	}
}
