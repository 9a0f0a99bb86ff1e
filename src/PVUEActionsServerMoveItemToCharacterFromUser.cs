/// Description: This Action file manages Function calls for Moving an Item from User to a Character for Server-side.

namespace HutongGames.PlayMaker.Actions
{
	using PlayFab.ServerModels;

	/// <summary>
	/// Moves one item instance out of a player's own inventory and into one of that player's
	/// characters. It reports only success or failure.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Moves an item from a character's inventory into another of the users's character's inventory.")]
    public class PVUEActionsServerMoveItemToCharacterFromUser : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose item is being modified.")]
        public FsmString playfabID;
        /// <summary>
        /// The character that receives the item.
        /// </summary>
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        [RequiredField]
        [Tooltip("Unique instance identifier of the item to be modified.")]
        public FsmString itemInstanceID;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        /// <summary>
        /// Affects only the success message.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Reads the three identifiers on entry and sends them in one asynchronous request. Either
        /// callback decides how the state continues.
        /// </summary>
        public override void OnEnter()
        {
            MoveItemToCharacterFromUserRequest request = new MoveItemToCharacterFromUserRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                ItemInstanceId = itemInstanceID.Value
            };
            // The response holds nothing this action stores, so success only logs and finishes.
            PlayFab.PlayFabServerAPI.MoveItemToCharacterFromUser(request, result =>
            {
				if (log)
                    UnityEngine.Debug.Log("PVUELog - Moving Item To Character From User was successful!");
                
                Finish();

            }, errorCall =>
            {
                // Always logged. The error name goes to error, and the error event replaces
                // Finish.
                UnityEngine.Debug.Log("PVUELog - There was an error Moving Item To Character From User! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
