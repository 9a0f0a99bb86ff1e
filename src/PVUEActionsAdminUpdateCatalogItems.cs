/*
 * Sends changes to the catalog items of one catalog version. Each item held in a PlayMaker array
 * of wrapper objects is unwrapped into the PlayFab model the admin API expects. OnEnter builds the
 * request synchronously. The success callback optionally logs and calls Finish. The error callback
 * logs the error, stores it in error and fires errorEvent without finishing the state.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using PlayFab.AdminModels;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates the catalog configuration for virtual goods in the specified catalog version.")]
    public class PVUEActionsAdminUpdateCatalogItems : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Which catalog is being updated?")]
        public FsmString catalogVersion;

        [ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem))]
        [Tooltip("Array of catalog items to be submitted. Note that while CatalogItem has a parameter for CatalogVersion, it is not required and ignored in this call.")]
        public FsmArray catalog;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Each element is cast to the wrapper type; an element of another type throws before
            // any request is made.
            WeltaLin.AdminModels.CatalogItem[] arr = System.Array.ConvertAll(catalog.Values, v => (WeltaLin.AdminModels.CatalogItem)v);

            PlayFab.AdminModels.CatalogItem[] cArr = new PlayFab.AdminModels.CatalogItem[arr.Length];

            // Each slot ends up referencing wrapper i's own catalogItem, so the request shares
            // those objects and keeps the array's order; three wrappers produce a three-item
            // catalog list.
            for(int i = 0; i < cArr.Length; i++)
            {
                cArr[i] = new PlayFab.AdminModels.CatalogItem();
                cArr[i] = arr[i].catalogItem;
            }

            List<PlayFab.AdminModels.CatalogItem> catalogList = new List<PlayFab.AdminModels.CatalogItem>(cArr);

            // This is the same request type as the set-catalog action; the difference lies only in
            // calling UpdateCatalogItems below.
            PlayFab.AdminModels.UpdateCatalogItemsRequest request = new PlayFab.AdminModels.UpdateCatalogItemsRequest
            {
                CatalogVersion = catalogVersion.Value,
                Catalog = catalogList
            };

            PlayFab.PlayFabAdminAPI.UpdateCatalogItems(request, (PlayFab.AdminModels.UpdateCatalogItemsResult result) =>
            {
                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Updating Catalog Items was successful!");
                }

                Finish();
            },
            (PlayFab.PlayFabError errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Updating Catalog Items! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
