using System.Collections.Generic;
using WeltaLin.AdminModels;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Adds the specified items to the specified user inventories.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Adds the specified items to the specified user inventories.")]
    public class PVUEActionsAdminGrantItemsToUsers : FsmStateAction
    {
        #region Request Parameters

        /// <summary>
        /// Every element must be a WeltaLin ItemGrant wrapper. Its itemGrant object is sent to
        /// PlayFab unchanged.
        /// </summary>
        [ActionSection("Request Properties")]

        /// <summary>
        /// Array of items to grant and the users to whom the items are to be granted
        /// </summary>
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.ItemGrant))]
        [Tooltip("Array of items to grant and the users to whom the items are to be granted.")]
        public FsmArray itemGrants;

        /// <summary>
        /// Catalog version from which items are to be granted.
        /// </summary>
        [Tooltip("Catalog version from which items are to be granted.")]
        public FsmString catalogVersion;

        #endregion

        #region Response Parameters

        [ActionSection("Response Properties")]

        /// <summary>
        /// Array of items granted to users.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.GrantedItemInstance))]
        [Tooltip("Array of items granted to users.")]
        public FsmArray itemGrantResults;

        #endregion

        #region Configuration Parameters

        [ActionSection("Miscellaneous Properties")]

        /// <summary>
        /// Gets the error string fired.
        /// </summary>
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Turn on the provide the debug info.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Fire this event when a Login error is received.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        #endregion

        #region Execution Code

        public override void OnEnter()
        {
            // Each element of Values is cast to an ItemGrant wrapper. The array itself may be
            // stored as a plain object array.
            WeltaLin.AdminModels.ItemGrant[] ItemGrantsFixed = System.Array.ConvertAll(this.itemGrants.Values, v => (WeltaLin.AdminModels.ItemGrant)v);

            var PlayFabItemGrants = new PlayFab.AdminModels.ItemGrant[ItemGrantsFixed.Length];
            for (var i = 0; i < PlayFabItemGrants.Length; i++)
            {
                PlayFabItemGrants[i] = new PlayFab.AdminModels.ItemGrant();
                PlayFabItemGrants[i] = ItemGrantsFixed[i].itemGrant;
            }

            #region grant items to users

            // The grant list keeps the same order as itemGrants. catalogVersion is passed exactly
            // as set, including when empty.
            var Request = new GrantItemsToUsersRequest {
                ItemGrants = new List<PlayFab.AdminModels.ItemGrant>(PlayFabItemGrants),
                CatalogVersion = this.catalogVersion.Value
            };
            PlayFabAdminAPI.GrantItemsToUsers(Request
            , // Item Grants (GrantItemsToUsers)
            (result) =>
            {
                // Pull the info about our Result.
                var GrantedItemFixed = new WeltaLin.AdminModels.GrantedItemInstance[result.ItemGrantResults.Count];
                // There is one wrapper per entry in ItemGrantResults, in the order the service
                // returns them. A new set is allocated on every success.
                for (var i = 0; i < result.ItemGrantResults.Count; i++)
                {
                    GrantedItemFixed[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.GrantedItemInstance>();
                    GrantedItemFixed[i].grantedItemInstance = result.ItemGrantResults[i];
                }
                itemGrantResults.Values = GrantedItemFixed;

                if (log == true)
                {
                    UnityEngine.Debug.Log("PVUELog - Granting Items To Users was successful!");
                }

                this.Finish();
            },
            // This here is the Error Callback.
            (errorCall) =>
            {
                // On failure itemGrantResults is left untouched, so it may still hold results from
                // an earlier run.
                UnityEngine.Debug.Log("PVUELog - There was an error Granting Items To Users! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
            #endregion
        }

        #endregion
    }
}
