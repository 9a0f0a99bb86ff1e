/// Description: This Action file manages Function calls for Granting Items To Users for Server-side.

namespace HutongGames.PlayMaker.Actions
{
	using PlayFab.ServerModels;
	using System.Collections.Generic;
	using ItemGrant = WeltaLin.ServerModels.ItemGrant;
	using GrantedItemInstance = WeltaLin.ServerModels.GrantedItemInstance;

	/// <summary>
	/// Grants items to several players in one server call. Each grant, with its recipient, comes
	/// from a wrapper object in the input array, and every granted instance is returned as a
	/// wrapper in the output array.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Adds the specified items to the specified user inventories.")]
    public class PVUEActionsServerGrantItemsToUsers : FsmStateAction
    {
        /// <summary>
        /// Holds wrapper objects. Each carries its PlayFab grant in the itemGrant field, which is
        /// the only part that is sent.
        /// </summary>
        [ActionSection("Request Properties")]

        [RequiredField]
        [ArrayEditor(typeof(ItemGrant))]
        [Tooltip("Array of items to grant and the users to whom the items are to be granted.")]
        public FsmArray itemGrants;
        [Tooltip("Catalog version from which items are to be granted.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(GrantedItemInstance))]
        [Tooltip("Array of items granted to users.")]
        public FsmArray itemGrantResults;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        /// <summary>
        /// Only the success message depends on this flag.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Unwraps the grants, sends them in a single request with the catalog version, and then
        /// either fills the results and finishes or reports the error.
        /// </summary>
        public override void OnEnter()
        {
            // Casts the array contents to the wrapper type. The request list gets one entry per
            // wrapper, in the same order.
            ItemGrant[] itemGrantsPVUE = System.Array.ConvertAll<object, ItemGrant>(itemGrants.Values, v => v as ItemGrant);
            PlayFab.ServerModels.ItemGrant[] itemGrantsPlayFab = new PlayFab.ServerModels.ItemGrant[itemGrantsPVUE.Length];

            // Bounded by the wrapper count, so two wrappers give a two-entry request.
            for (int i = 0; i < itemGrantsPlayFab.Length; i++)
            {
                itemGrantsPlayFab[i] = new PlayFab.ServerModels.ItemGrant();
                itemGrantsPlayFab[i] = itemGrantsPVUE[i].itemGrant;
            }

            // The list is built from the unwrapped array, so the request order matches the input
            // order.
            GrantItemsToUsersRequest request = new GrantItemsToUsersRequest
            {
                ItemGrants = new List<PlayFab.ServerModels.ItemGrant>(itemGrantsPlayFab),
                CatalogVersion = catalogVersion.Value
            };
            PlayFab.PlayFabServerAPI.GrantItemsToUsers(request, result =>
            {
                // As in the other grant actions, the server's result count sizes the array, and
                // each instance gets a fresh wrapper at the same index.
                GrantedItemInstance[] gir = new GrantedItemInstance[result.ItemGrantResults.Count];

                for (int i = 0; i < result.ItemGrantResults.Count; i++)
                {
                    gir[i] = UnityEngine.ScriptableObject.CreateInstance<GrantedItemInstance>();
                    gir[i].grantedItemInstance = result.ItemGrantResults[i];
                }

                itemGrantResults.Values = gir;

                if (log)
                    UnityEngine.Debug.Log("PVUELog - Granting Items To Users was successful (Server)!");
                
                Finish();

            }, errorCall =>
            {
                // Always logged. The error name is stored, and the error event fires without
                // calling Finish.
                UnityEngine.Debug.Log("PVUELog - There was an error Granting Items To Users (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
