using WeltaLin.AdminModels;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Retrieves the specified version of the title's catalog of virtual goods, including all defined properties.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Retrieves the specified version of the title's catalog of virtual goods, including all defined properties.")]
    public class PVUEActionsAdminGetCatalogItems : FsmStateAction
    {
        #region Request Parameters

        /// <summary>
        /// catalogVersion is sent exactly as set, with no default filled in here.
        /// </summary>
        [ActionSection("Request Properties")]

        /// <summary>
        /// Which catalog is being requested?
        /// </summary>
        [Tooltip("Which catalog is being requested?")]
        public FsmString catalogVersion;

        #endregion

        #region Response Parameters

        [ActionSection("Response Properties")]

        /// <summary>
        /// Items of the requested catalog.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("User statistics for the requested user. (Read Only)")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.CatalogItem))]
        public FsmArray catalog;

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

        /// <summary>
        /// The request goes out and OnEnter returns. The action finishes only when the success
        /// callback runs.
        /// </summary>
        public override void OnEnter()
        {
            // Prepare our Request
            var Request = new GetCatalogItemsRequest
            {
                /// Catalog version to request.
                CatalogVersion = catalogVersion.Value
            };

            PlayFabAdminAPI.GetCatalogItems(Request,
                // This here is the Success Callback.
                (result) =>
                {
                    // Pull the info about our Result.
                    var CatalogFixed = new WeltaLin.AdminModels.CatalogItem[result.Catalog.Count];
                    // Each SDK CatalogItem is wrapped in a new ScriptableObject to match the
                    // ArrayEditor element type. A fresh set is created on every success.
                    for (int i = 0; i < result.Catalog.Count; i++)
                    {
                        CatalogFixed[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.AdminModels.CatalogItem>();
                        CatalogFixed[i].catalogItem = result.Catalog[i];
                    }
                    // The whole catalog array is replaced. An empty catalog gives a zero-length
                    // array rather than null.
                    catalog.Values = CatalogFixed;
                    
                    if (log == true)
                    {
                        UnityEngine.Debug.Log("PVUELog - Getting Catalog Items was successful!");
                    }

                    this.Finish();
                },
                // This here is the Error Callback.
                (errorCall) =>
                {
                    // On error the catalog array keeps its previous contents, and the state moves
                    // on only through errorEvent.
                    UnityEngine.Debug.Log("PVUELog - There was an error Getting Catalog Items! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }

        #endregion
    }
}
