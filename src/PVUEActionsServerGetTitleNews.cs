/*
 * Fetches title news items through the PlayFab server API, sending count as the requested number
 * of items. On success each returned news item is wrapped in a new ScriptableObject, and the
 * wrappers replace titleNews before the action finishes. On failure the error text goes to error
 * and errorEvent fires, with no Finish call.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip ("Retrieves the title news feed, as configured in the developer portal.")]
	public class PVUEActionsServerGetTitleNews : FsmStateAction
	{
		[ActionSection ("Request Properties")]
		[Tooltip ("Title (headline) of the news item.")]
		public FsmInt count;

		[ActionSection ("Response Properties")]
		[Tooltip ("Array of news items. (Read Only)")]
		[UIHint (UIHint.Variable)]
		[ArrayEditor (typeof(WeltaLin.ServerModels.TitleNewsItem), "", 0, 0, 65536)] 
		public FsmArray titleNews;

		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter ()
		{
			GetTitleNewsRequest newRequest = new GetTitleNewsRequest
			{
				Count = count.Value
			};
			PlayFabServerAPI.GetTitleNews (newRequest,
				result => {

					// The array is sized from the response, so receiving five items with count 10
					// yields five wrappers, and an empty feed clears titleNews to zero elements.
					WeltaLin.ServerModels.TitleNewsItem[] tempNews = new WeltaLin.ServerModels.TitleNewsItem[result.News.Count];
                    for (int i = 0; i < result.News.Count; i++)
                    {
                        tempNews[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.TitleNewsItem>();
                        tempNews[i].titleNewsItem = result.News[i];
                    }
                    titleNews.Values = tempNews;

					if (log)
						Debug.Log ("PVUELog - Getting Title News was successful (Server)!");
					Finish();
				}, errorCall => {
					Debug.Log ("PVUELog - There was an error Getting Title News (Server)! The error is: '" + errorCall.Error + "'!");
					error.Value = errorCall.Error.ToString ();
					Fsm.Event (errorEvent);
				});
		}
    }
}
