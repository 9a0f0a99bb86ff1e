/*
 * Fetches the latest title news entries from PlayFab and stores them as wrapper objects in a
 * PlayMaker array. Reset gives count its default and OnEnter sends that count. The success
 * callback wraps each entry in a new TitleNewsItem ScriptableObject before setting titleNews and
 * finishing. On error the message is always logged and copied to error, and errorEvent is sent
 * with no Finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;

using PlayFab;
using PlayFab.ClientModels;
using TitleNewsItem = WeltaLin.ClientModels.TitleNewsItem;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the title news feed, as configured in the developer portal.")]
	public class PVUEActionsGetTitleNews : FsmStateAction{
		
		#region Request Properties

		[ActionSection ( "Request Properties" )] 
		[Tooltip("Limits the results to the last n entries. Defaults to 10 if not set.")]
		public FsmInt count;
		
		#endregion
		
		#region Response Properties
		
		[ActionSection ( "Response Properties" )]
		[Tooltip("Array of news items. (Read Only)")]
		[UIHint(UIHint.Nonsealed)]
		[ArrayEditor(typeof(TitleNewsItem))]
		public FsmArray titleNews;

		#endregion
		
		#region Miscellaneous Properties

		[ActionSection ( "Miscellaneous Properties" )]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#endregion

		public override void Reset()
		{
			// New or reset actions get a count of 10 in the editor, so the request carries a value
			// unless the designer changes it.
			count.Value = 10;
		}
		
		public override void OnEnter()
		{
			GetTitleNewsRequest request = new GetTitleNewsRequest();
			request.Count = count.Value;

			PlayFabClientAPI.GetTitleNews(request, (result) => 
				{
					TitleNewsItem[] titles = new TitleNewsItem[ result.News.Count ];

					for( int index = 0; index < result.News.Count; index++ )
					{
						// There is one wrapper per news entry in response order, so titleNews
						// index i matches result.News[i]; an empty feed gives an empty array.
						titles[ index ] = ScriptableObject.CreateInstance<TitleNewsItem>();
						titles[ index ].titleNewsItem = result.News[ index ];
					}

					titleNews.Values = titles;

					if( log == true ) 	Debug.Log("PVUELog - Getting Title News Items was successful (Client)!");
					Finish();
				},
				(errorCall) =>
				{
					Debug.Log("PVUELog - There was an error Getting Title News Items (Client)! The error is: '" + errorCall.Error + "'!");

					error.Value = errorCall.Error.ToString();
					
					Fsm.Event(errorEvent);
				});
		}	
	}
}
