/// Description: This Action file manages Function calls for Granting Items To Character for Server-side.

namespace HutongGames.PlayMaker.Actions
{
	using PlayFab.ServerModels;
    using System.Collections.Generic;
    using GrantedItemInstance = WeltaLin.ServerModels.GrantedItemInstance;

    /// <summary>
    /// Grants catalog items to one character of one player through the server API, then exposes the
    /// granted instances as an array variable. The state only finishes when the call succeeds.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")] 
    [Tooltip("Adds the specified items to the specified character's inventory.")]
    public class PVUEActionsServerGrantItemsToCharacter : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        /// <summary>
        /// Read once when the action enters. Each entry becomes one requested item, in order, and a
        /// repeated ID is sent as many times as it appears.
        /// </summary>
        [ArrayEditor(VariableType.String)]
        [Tooltip("Array of itemIds to grant to the user.")]
        public FsmArray itemIDs;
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
        /// Controls only the success message; failures are logged whether or not this is set.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Captures the current variable values into the request and starts an asynchronous call.
        /// Nothing finishes here: the state waits until one of the two callbacks runs, and later
        /// changes to the input variables do not affect the call already sent.
        /// </summary>
        public override void OnEnter()
        {
            // Copies the array's values into the list type the request expects, keeping their
            // order.
            List<string> value = new List<string>(System.Array.ConvertAll(itemIDs.Values, v => v as string));

            GrantItemsToCharacterRequest request = new GrantItemsToCharacterRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                ItemIds = value,
                CatalogVersion = catalogVersion.Value,
                Annotation = annotation.Value
            };
            PlayFab.PlayFabServerAPI.GrantItemsToCharacter(request, result =>
            {
                // Each result is wrapped in its own ScriptableObject so it can be held by the
                // array variable typed to the wrapper. Three results give a three-slot array where
                // slot i wraps result i; an empty result list gives an empty array.
                GrantedItemInstance[] gir = new GrantedItemInstance[result.ItemGrantResults.Count];

                for (int i = 0; i < result.ItemGrantResults.Count; i++)
                {
                    gir[i] = UnityEngine.ScriptableObject.CreateInstance<GrantedItemInstance>();
                    gir[i].grantedItemInstance = result.ItemGrantResults[i];
                }

                itemGrantResults.Values = gir;

                if (log)
                    UnityEngine.Debug.Log("PVUELog - Granting Items To Character was successful!");
                
                Finish();

            }, errorCall =>
            {
                // Runs without regard to log. The error code's name is stored, and the error event
                // is fired in place of Finish, so this action never finishes on failure.
                UnityEngine.Debug.Log("PVUELog - There was an error Granting Items To Character! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
