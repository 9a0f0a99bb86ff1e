/*
 * Submits a full set of catalog items for one catalog version through the admin API's
 * SetCatalogItems call. Each item held in Catalog, a PlayMaker array of wrapper objects, is
 * unwrapped into the PlayFab model the admin API expects, copied into a list and sent.
 * The success callback optionally logs and calls Finish. The error callback logs, stores the error
 * text and fires errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using PlayFab.AdminModels;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Creates the catalog configuration of all virtual goods for the specified catalog version.")]
    public class PVUEActionsAdminSetCatalogItems : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Which catalog is being updated?")]
        public FsmString CatalogVersion;

        [ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem))]
        [Tooltip("Array of catalog items to be submitted. Note that while CatalogItem has a parameter for CatalogVersion, it is not required and ignored in this call.")]
        public FsmArray Catalog;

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
            // the request is built.
            WeltaLin.AdminModels.CatalogItem[] arr = System.Array.ConvertAll(Catalog.Values, v => (WeltaLin.AdminModels.CatalogItem)v);

            // The list takes each wrapper's own catalogItem, so the request sends the same
            // CatalogItem objects the wrappers hold; an empty array sends an empty catalog list.
            List<PlayFab.AdminModels.CatalogItem> catalogList = new List<PlayFab.AdminModels.CatalogItem>();
            for (int i = 0; i < arr.Length; i++)
            {
                catalogList.Add(arr[i].catalogItem);
            }

            // This uses the same request type as the update-catalog action; only the API entry
            // point called below differs.
            PlayFab.AdminModels.UpdateCatalogItemsRequest request = new PlayFab.AdminModels.UpdateCatalogItemsRequest
            {
                CatalogVersion = CatalogVersion.Value,
                Catalog = catalogList
            };

            PlayFab.PlayFabAdminAPI.SetCatalogItems(request, (PlayFab.AdminModels.UpdateCatalogItemsResult result) =>
            {

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Setting Catalog Items was successful!");
                }

                Finish();
            },
            (PlayFab.PlayFabError errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Setting Catalog Items! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
