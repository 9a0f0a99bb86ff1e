/*
 * Sends an admin request that adds or replaces items in a PlayFab virtual store, built from a
 * PlayMaker array of wrapper objects. OnEnter unwraps each WeltaLin.AdminModels.StoreItem into the
 * SDK's StoreItem, packs the items with the store ID and catalog version, and calls
 * PlayFabAdminAPI.UpdateStoreItems. The call is asynchronous, so OnEnter returns at once. The
 * state finishes only when the success callback runs; a failure writes the error text and fires
 * errorEvent instead.
 */
using System;
using PlayFab.AuthenticationModels;
using PlayFab.ClientModels;
using PlayFab.AdminModels;
using PlayFab;
using WeltaLin;
using UnityEngine;
using PlayFab.Internal;
using PlayFab.Json;

namespace HutongGames.PlayMaker.Actions
{
//     Updates an existing virtual item store with new or modified items
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates an existing virtual item store with new or modified items.")]
    public class PVUEActionsAdminUpdateStoreItems : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [Tooltip("Unqiue identifier for the store which is to be updated.")]
        [RequiredField]
        public FsmString storeID;

        [Tooltip("Catalog version of the store to update. Use default catalog version if null.")]
        public FsmString CatalogVersion;

        [Tooltip("Array of catalog items to be submitted. Note that while CatalogItem has a parameter for CatalogVersion, it is not required and ignored in this call.")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.StoreItem), "", 0, 0, 1 << 16)]
        public FsmArray store;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public PVUEActionsAdminUpdateStoreItems () { }

        public override void OnEnter()
        {

            // Casting with as keeps one slot per array element, so index i here matches index i of
            // store and of the list sent in the request.
            WeltaLin.AdminModels.StoreItem[] wrappedStoreItems = Array.ConvertAll(store.Values, item => item as WeltaLin.AdminModels.StoreItem);

            PlayFab.AdminModels.StoreItem[] unWrappedStoreItems = new PlayFab.AdminModels.StoreItem[wrappedStoreItems.Length];

            for (int i = 0; i < unWrappedStoreItems.Length; i++)
            {
                unWrappedStoreItems[i] = new PlayFab.AdminModels.StoreItem();

                unWrappedStoreItems[i] = wrappedStoreItems[i].storeItem;
            }

            UpdateStoreItemsRequest theRequest = new UpdateStoreItemsRequest()
            {
                StoreId = storeID.Value,
                CatalogVersion = CatalogVersion.Value,
                Store = new System.Collections.Generic.List<PlayFab.AdminModels.StoreItem>(unWrappedStoreItems),
            };

            PlayFabAdminAPI.UpdateStoreItems(theRequest, (result) =>
                {
                    if (log)
                    {
                        Debug.Log("PVUELog - Updating Store Items was successful!");
                    }
                
                    Finish();

                }, (errorCall) =>
                {
                    Debug.Log("PVUELog - There was an error Updating Store Items! The error is: '" + errorCall.Error + "'!");

                    // The error text is stored before the event fires so the state the event leads
                    // to can read it.
                    error.Value = errorCall.Error.ToString();

                    Fsm.Event(errorEvent);
                }
            );
        }
    }
}
