/// Description: This Action file manages Function calls for Granting Items To User for Server-side.

namespace HutongGames.PlayMaker.Actions
{
	using PlayFab.ServerModels;
	using System.Collections.Generic;
	using GrantedItemInstance = WeltaLin.ServerModels.GrantedItemInstance;

	/// <summary>
	/// Grants a list of catalog items to one player's own inventory, not to a character. The
	/// granted instances are returned as wrapped objects in an array variable.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Adds the specified items to the specified user's inventory.")]
    public class PVUEActionsServerGrantItemsToUser : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        /// <summary>
        /// A fixed-size array of string variables rather than an FsmArray, so each slot can be
        /// bound to its own variable. Every slot is read, in order, when the action enters.
        /// </summary>
        [RequiredField]
        [Tooltip("Array of itemIds to grant to the user.")]
        public FsmString[] itemIDs;
        [Tooltip("Catalog version from which items are to be granted.")]
        public FsmString catalogVersion;
        [Tooltip("String detailing any additional information concerning this operation.")]
        public FsmString annotation;

        [ActionSection("Response Properties")]

        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(GrantedItemInstance))]
        [Tooltip("Array of items granted to users.")]
        public FsmArray itemGrantResults;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        /// <summary>
        /// Affects only the success message; the error path always logs.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Builds the request from the current values and makes one asynchronous server call. The
        /// outcome decides whether the action finishes or the error event fires.
        /// </summary>
        public override void OnEnter()
        {
            // Flattens the string variables into plain strings. For example, slots holding
            // "sword", "sword" and "shield" give a three-entry list with the duplicate kept, and a
            // zero-length array gives an empty list.
            List<string> itemIDsString = new List<string>();

            for (int i = 0; i < itemIDs.Length; i++)
            {
                itemIDsString.Add(itemIDs[i].Value);
            }

            GrantItemsToUserRequest request = new GrantItemsToUserRequest
            {
                PlayFabId = playfabID.Value,
                ItemIds = itemIDsString,
                CatalogVersion = catalogVersion.Value,
                Annotation = annotation.Value
            };
            PlayFab.PlayFabServerAPI.GrantItemsToUser(request, result =>
            {
                // The result array is sized to the server's result count, not to the number of
                // requested IDs, and filled index by index with one new wrapper per granted
                // instance.
                GrantedItemInstance[] gir = new GrantedItemInstance[result.ItemGrantResults.Count];

                for (int i = 0; i < result.ItemGrantResults.Count; i++)
                {
                    gir[i] = UnityEngine.ScriptableObject.CreateInstance<GrantedItemInstance>();
                    gir[i].grantedItemInstance = result.ItemGrantResults[i];
                }

                // Replaces the variable's whole contents, so earlier results are not kept.
                itemGrantResults.Values = gir;

                if (log)
                    UnityEngine.Debug.Log("PVUELog - Granting Items To User was successful (Server)!");
                
                Finish();

            }, errorCall =>
            {
                // Logged unconditionally. The error code's name is copied into error, then the
                // error event moves the state on, and Finish is not called.
                UnityEngine.Debug.Log("PVUELog - There was an error Granting Items To User (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
