/*
 * Fetches one catalog version from PlayFab and publishes it to a PlayMaker array variable. OnEnter
 * sends the request with catalogVersion and returns at once, and the action stays active until one
 * of the callbacks runs. On success each returned item is wrapped in a new CatalogItem
 * ScriptableObject, the array is stored in catalog and Finish is called. On failure the error is
 * logged even when log is off, its text goes to error and errorEvent is sent, with no Finish call.
 */
using UnityEngine;
using HutongGames.PlayMaker;

using PlayFab;
using PlayFab.ClientModels;
using CatalogItem = WeltaLin.ClientModels.CatalogItem;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the specified version of the title's catalog of virtual goods, including all defined properties.")]
	public class PVUEActionsClientGetCatalogItems : FsmStateAction{
		
		#region Request Properties

		[ActionSection ( "Request Properties" )] 
		[Tooltip("Name of catalog being requested.")]
		public FsmString catalogVersion;
		
		#endregion
		
		#region Response Properties
		
		[ActionSection ( "Response Properties" )] 
		[UIHint(UIHint.Nonsealed)]
		[ArrayEditor(typeof(CatalogItem))]
		[Tooltip("User statistics for the requested user. (Read Only)")]
		public FsmArray catalog;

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
		
		public override void OnEnter()
		{
			GetCatalogItemsRequest request = new GetCatalogItemsRequest{ CatalogVersion = catalogVersion.Value };

			PlayFabClientAPI.GetCatalogItems(request, (result) => 
				{
					// The array takes the response count, so an empty catalog gives an empty array
					// rather than null.
					CatalogItem[] items = new CatalogItem[ result.Catalog.Count ];
					
					for( int index = 0; index < result.Catalog.Count; index++ )
					{
						// Each entry gets its own wrapper holding one response item, in response
						// order, so catalog index i matches result.Catalog[i]; the index-based
						// actions in this document read items back by that position.
						items[ index ] = ScriptableObject.CreateInstance<CatalogItem>();
						items[ index ].catalogItem = result.Catalog[ index ];
					}
					
					catalog.Values = items;

					if( log == true ) 	Debug.Log("PVUELog - Getting Catalog Items was successful (Client)!");
					Finish();
				},
				(errorCall) =>
				{
					Debug.Log("PVUELog - There was an error Getting Catalog Items (Client)! The error is: '" + errorCall.Error + "'!");

					error.Value = errorCall.Error.ToString();
					
					Fsm.Event(errorEvent);
				});
		}	
	}
}
