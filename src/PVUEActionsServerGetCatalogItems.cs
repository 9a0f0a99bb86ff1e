/*
 * Fetches a catalog of virtual goods through the PlayFab server API when its PlayMaker state is
 * entered, asking for the version held in catalogVersion. On success every returned catalog item
 * is wrapped in a newly created ScriptableObject, the wrappers replace the catalog array, and the
 * action finishes. On failure the error text goes into error and errorEvent fires, leaving the
 * action unfinished.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip ("Retrieves the specified version of the title's catalog of virtual goods, including all defined properties.")]
	public class PVUEActionsServerGetCatalogItems : FsmStateAction
	{
		[ActionSection ("Request Properties")]
		[Tooltip ("Which catalog is being requested?")]
		public FsmString catalogVersion;

		[ActionSection ("Response Properties")]
		[Tooltip ("Array of items which can be purchased. (Read Only)")]
		[UIHint (UIHint.Variable)]
		[ArrayEditor (typeof(WeltaLin.ServerModels.CatalogItem), "", 0, 0, 65536)] 
		public FsmArray catalog;

		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter ()
		{
			GetCatalogItemsRequest newRequest = new GetCatalogItemsRequest
            {
                CatalogVersion = catalogVersion.Value
			};
			PlayFabServerAPI.GetCatalogItems (newRequest,
                result => {

                // The wrapper array is sized from the result, so an empty catalog leaves catalog
                // holding zero elements rather than its old contents.
                WeltaLin.ServerModels.CatalogItem[] tempCatalog = new WeltaLin.ServerModels.CatalogItem[result.Catalog.Count];
                for (int i = 0; i < result.Catalog.Count; i++)
                {
                    tempCatalog[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.CatalogItem>();
                    tempCatalog[i].catalogItem = result.Catalog[i];
                }
                catalog.Values = tempCatalog;

				if (log)
					Debug.Log ("PVUELog - Getting Catalog Items was successful (Server)!");
				Finish();
			}, errorCall => {
				Debug.Log ("PVUELog - There was an error Getting Catalog Items (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
