/*
 * Replaces the contents of one virtual store by unwrapping each store item held in a PlayMaker
 * array and sending the resulting list with the store ID and catalog version. OnEnter unwraps
 * synchronously before the call. The success callback optionally logs and calls Finish. The error
 * callback logs the error, stores it in error and fires errorEvent, leaving the state unfinished.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Sets all the items in one virtual store.")]
    public class PVUEActionsAdminSetStoreItems : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unqiue identifier for the store which is to be updated.")]
        public FsmString storeID;

        [Tooltip("Catalog version of the store to update. Use default catalog version if null.")]
        public FsmString CatalogVersion;

        [ArrayEditor(typeof(WeltaLin.AdminModels.StoreItem))]
        [Tooltip("Array of catalog items to be submitted. Note that while CatalogItem has a parameter for CatalogVersion, it is not required and ignored in this call.")]
        [UIHint(UIHint.Variable)]
        public FsmArray store;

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
            WeltaLin.AdminModels.StoreItem[] arr = System.Array.ConvertAll<object, StoreItem>(store.Values, v => (StoreItem)v);

            PlayFab.AdminModels.StoreItem[] sArr = new PlayFab.AdminModels.StoreItem[arr.Length];

            // After each pass, slot i refers to the very StoreItem held by wrapper i, not a copy,
            // so the request and the wrappers share objects.
            for (int i = 0; i < sArr.Length; i++)
            {
                sArr[i] = new PlayFab.AdminModels.StoreItem();
                sArr[i] = arr[i].storeItem;
            }

            // Order is preserved, so the store lists items in the same order as the PlayMaker
            // array; an empty array sends an empty store list.
            List<PlayFab.AdminModels.StoreItem> storeList = new List<PlayFab.AdminModels.StoreItem>(sArr);

            PlayFab.AdminModels.UpdateStoreItemsRequest request = new PlayFab.AdminModels.UpdateStoreItemsRequest
            {
                StoreId = storeID.Value,
                CatalogVersion = CatalogVersion.Value,
                Store = storeList
            };

            PlayFab.PlayFabAdminAPI.SetStoreItems(request, (PlayFab.AdminModels.UpdateStoreItemsResult result) =>
            {

                if (log)
                {
                    UnityEngine.Debug.Log("PVUELog - Setting Store Items was successful!");
                }

                Finish();
            },
            (PlayFab.PlayFabError errorCall) =>
            {
                UnityEngine.Debug.Log("PVUELog - There was an error Setting Store Items! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
