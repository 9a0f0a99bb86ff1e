/*
 * Deletes one virtual item store through the admin API when the state is entered, passing the
 * designer's catalog version and store ID unchanged. Success finishes the action after an optional
 * log line. Failure logs unconditionally, stores the error code's name in error and fires
 * errorEvent without finishing.
 */
using UnityEngine;
using PlayFab;
using PlayFab.Json;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Deletes an existing virtual item store.")]
    public class PVUEActionsAdminDeleteStore : FsmStateAction
	{
        [ActionSection("Request Properties")]

        [Tooltip("Catalog version of the store to delete. If null, uses the default catalog.")]
        public FsmString catalogVersion;

        [RequiredField]
        [Tooltip("Unqiue identifier for the store which is to be deleted.")]
        public FsmString storeID;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
		{
            // Both values are passed as they are, with no local check, so an empty catalog version
            // or store ID goes to the server unchanged.
            DeleteStoreRequest request = new DeleteStoreRequest
            {
                CatalogVersion = catalogVersion.Value,
                StoreId = storeID.Value
            };

            PlayFabAdminAPI.DeleteStore(
                request,
                (result) =>
                    {
                        if (log)
                        {
                            UnityEngine.Debug.Log("PVUELog - Deleting Store was successful (Admin)!");
                        }

                        Finish();
                    },
                (error) =>
                    {
                        // Failure is logged even with log off, and the state moves on only through
                        // errorEvent, since Finish is not called here.
                        UnityEngine.Debug.Log("PVUELog - There was an error Deleting Store (Admin)! The error is: '" + error.Error + "'!");

                        this.error.Value = error.Error.ToString();
                        Fsm.Event(errorEvent);
                    });
        }
    }
}
