/*
 * Asks the PlayFab Admin API for a URL through which the content item named by key can be
 * uploaded, and stores that URL in url. Success writes the URL and finishes the action. Failure
 * logs, stores the error text and fires errorEvent. No content is sent here; the upload itself is
 * a separate HTTP PUT to the returned URL.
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
	[Tooltip("Retrieves the pre-signed URL for uploading a content file. A subsequent HTTP PUT to the returned URL uploads the content.")]
	public class PVUEActionsAdminGetContentUploadURL : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Key of the content item to upload, usually formatted as a path, e.g. images/a.png.")]
		public FsmString key;

		/// <summary>
		/// Copied into the request unchanged, whether empty or not, so the later PUT must carry a
		/// matching Content-Type header.
		/// </summary>
		[Tooltip("A standard MIME type describing the format of the contents. The same MIME type has to be set in the header when uploading the content. If not specified, the MIME type is 'binary/octet-stream' by default.")]
		public FsmString contentType;

		[ActionSection("Response Properties")]		
		[Tooltip("UURL for uploading content via HTTP PUT method. The URL will expire in 1 hour.")]
		public FsmString url;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			//Set Content Upload URL Request
			var request = new GetContentUploadUrlRequest{ Key = key.Value, ContentType = contentType.Value};
			
			//Check the returning for success events
			PlayFab.PlayFabAdminAPI.GetContentUploadUrl(request, delegate(GetContentUploadUrlResult result)
			{				
				//Set URL
				url.Value = result.URL;

				if(log)
				{
					Debug.Log("PVUELog - Getting Content Upload URL was successful!");
				}
				Finish();
			}, delegate(PlayFab.PlayFabError errorCall)
			{
				//Add the debug error log
				Debug.Log ("PVUELog - There was an error Getting Content Upload URL! The error is: '" + errorCall.Error + "'!");
				
				// Stored before the event so that the state reached through errorEvent can read
				// the failure reason.
				error.Value = errorCall.Error.ToString();
				
				//Fire Off the error event
				Fsm.Event(errorEvent);
			});
		}
	}
}
