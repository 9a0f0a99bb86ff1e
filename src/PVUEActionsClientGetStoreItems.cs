/*
 * Fetches the items of one PlayFab store and stores them as wrapper objects in a PlayMaker array.
 * The request carries storeID and catalogVersion. The success callback wraps each returned store
 * item in a new StoreItem ScriptableObject, in response order, then sets store and finishes. The
 * error callback always logs, copies the error text into error and sends errorEvent, leaving
 * Finish uncalled.
 */
using UnityEngine;
using HutongGames.PlayMaker;

using PlayFab;
using PlayFab.ClientModels;
using StoreItem = WeltaLin.ClientModels.StoreItem;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the specified version of the title's catalog of virtual goods, including all defined properties.")]
	public class PVUEActionsClientGetStoreItems : FsmStateAction{
		
		#region Request Properties

		[ActionSection ( "Request Properties" )] 
		[RequiredField]
		[Tooltip("Unqiue identifier for the store which is being requested.")]
		public FsmString storeID;
		
		[Tooltip("Catalog version to store items from. Use default catalog version if null.")]
		public FsmString catalogVersion;
		
		#endregion
		
		#region Response Properties
		
		[ActionSection ( "Response Properties" )]
		[UIHint(UIHint.Nonsealed)]
		[ArrayEditor(typeof(StoreItem))]
		[Tooltip("Array of items which can be purchased from this store. (Read Only)")]
		public FsmArray store;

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
			GetStoreItemsRequest request = new GetStoreItemsRequest{ StoreId = storeID.Value, 
																	 CatalogVersion = catalogVersion.Value };

			PlayFabClientAPI.GetStoreItems(request, (result) => 
				{
					// An empty store gives a zero-length array, so store is still replaced and its
					// previous contents are dropped.
					StoreItem[] items = new StoreItem[ result.Store.Count ];
					
					for( int index = 0; index < result.Store.Count; index++ )
					{
						// Each wrapper holds exactly one response entry, so store index i
						// corresponds to result.Store[i].
						items[ index ] = ScriptableObject.CreateInstance<StoreItem>();
						items[ index ].storeItem = result.Store[ index ];
						
					}
					
					// The array is assigned only after every wrapper is built, so the variable
					// never holds a partly filled array.
					store.Values = items;

					if( log == true ) 	Debug.Log("PVUELog - Getting Store Items was successful (Client)!");
					Finish();
				},
				(errorCall) =>
				{
					Debug.Log("PVUELog - There was an error Getting Store Items (Client)! The error is: '" + errorCall.Error + "'!");

					error.Value = errorCall.Error.ToString();
					
					Fsm.Event(errorEvent);
				});
		}	
	}
}
