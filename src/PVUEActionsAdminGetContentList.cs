/*
 * Lists the title's content items whose keys start with prefix through the PlayFab Admin API and
 * copies the reply into PlayMaker variables. On success it writes the item count, the total byte
 * size and one ContentInfo ScriptableObject per returned entry, then finishes. On failure it logs,
 * stores the error text in error and sends errorEvent instead of finishing.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;
using ArrayEditor = HutongGames.PlayMaker.ArrayEditorAttribute;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// PVUE Action
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("List all contents of the title and get statistics such as size.")]
	public class PVUEActionsAdminGetContentList : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Limits the response to keys that begin with the specified prefix. You can use prefixes to list contents under a folder, or for a specified version, etc.")]
		public FsmString prefix;

		[ActionSection("Response Properties")]
		[Tooltip("Number of content items returned. We currently have a maximum of 1000 items limit.")]
		public FsmInt itemCount;

		/// <summary>
		/// Filled with Convert.ToInt32 of the reported total, which throws OverflowException once
		/// the total passes int.MaxValue, 2,147,483,647 bytes.
		/// </summary>
		[Tooltip("The total size of listed contents in bytes.")]
		public FsmInt totalSize;
		
		[UIHint(UIHint.Variable)]
		[@ArrayEditor(typeof(ContentInfo))]
		[Tooltip("List of content items.")]
		public FsmArray contents;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			//Set Content List Request
			var request = new PlayFab.AdminModels.GetContentListRequest {Prefix = prefix.Value};
			
			//Check the returning for success events
			PlayFab.PlayFabAdminAPI.GetContentList(request, delegate(PlayFab.AdminModels.GetContentListResult result)
			{			
				//Set item count
				itemCount.Value = result.ItemCount;

				//Set Total Size
				totalSize.Value = Convert.ToInt32(result.TotalSize);

				//Set Contents
				ContentInfo[] resultAssets = new ContentInfo[result.Contents.Count];

				// Each PlayFab entry is wrapped in a new ContentInfo instance because contents
				// holds ContentInfo objects. The array length equals result.Contents.Count, so an
				// empty listing yields an empty array, and the order follows the reply.
				for(int i = 0; i < result.Contents.Count; i++)
				{
					resultAssets[i] = ScriptableObject.CreateInstance<ContentInfo>();
					resultAssets[i].contentInfo = result.Contents[i];
				}

				//Set the generated value to the title
				contents.Values = resultAssets;

				if(log)
				{
					Debug.Log("PVUELog - Getting Content List was successful!");
				}
				Finish();
			}, delegate(PlayFab.PlayFabError errorCall)
			{
				//Add the debug error log
				Debug.Log ("PVUELog - There was an error Getting Content List! The error is: '" + errorCall.Error + "'!");
				
				// Written before the event so that the state entered through errorEvent can read
				// it.
				error.Value = errorCall.Error.ToString();
				
				//Fire Off the error event
				Fsm.Event(errorEvent);
			});
		}
	}
}
