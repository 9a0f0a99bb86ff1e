/*
 * Reads the items of one virtual store from the admin API and publishes them to a PlayMaker array,
 * wrapping each returned item in a new ScriptableObject so the array can hold it. OnEnter sends
 * the request with storeID and catalogVersion. The success callback rebuilds the store array,
 * optionally logs and calls Finish. The error callback logs, stores the error text in error and
 * fires errorEvent, leaving the state unfinished.
 */
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the specified version of the title's catalog of virtual goods, including all defined properties.")]
    public class PVUEActionsAdminGetStoreItems : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unqiue identifier for the store which is being requested.")]
        public FsmString storeID;

        [Tooltip("Catalog version to store items from. Use default catalog version if null.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]

        [Tooltip("Array of items which can be purchased from this store. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.StoreItem))]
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
            // storeID is marked required only for the PlayMaker editor; its value, like
            // catalogVersion, is sent without any local check.
            PlayFab.AdminModels.GetStoreItemsRequest request = new PlayFab.AdminModels.GetStoreItemsRequest
            {
                StoreId = storeID.Value,
                CatalogVersion = catalogVersion.Value
            };

            PlayFab.PlayFabAdminAPI.GetStoreItems(request, (PlayFab.AdminModels.GetStoreItemsResult result) =>
            {

                // The array is sized from result.Store.Count, so an empty store yields a
                // zero-length array, and three returned items give three wrappers in server order.
                WeltaLin.AdminModels.StoreItem[] arr = new StoreItem[result.Store.Count];

                for (int i = 0; i < result.Store.Count; i++)
                {
                    arr[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.StoreItem>();
                    arr[i].storeItem = result.Store[i];
                }

                // Assigning Values replaces the whole array rather than appending, so a rerun does
                // not keep items from an earlier call.
                store.Values = arr;

                if (log)
                {
                    Debug.Log("PVUELog - Getting Store Items was successful!");
                }

                Finish();
            },
            (PlayFab.PlayFabError errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Getting Store Items! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }
            );
        }
    }
}
