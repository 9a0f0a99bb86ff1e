/// Description: This Action file manages Function calls for Moving an Item to a Character from Character for Server-side.

namespace HutongGames.PlayMaker.Actions
{
	using PlayFab.ServerModels;

	/// <summary>
	/// Moves one item instance from one character to another character of the same player. The
	/// server response carries no data, so only success or failure is reported.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Moves an item from a character's inventory into another of the users's character's inventory.")]
    public class PVUEActionsServerMoveItemToCharacterFromCharacter : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose item is being modified.")]
        public FsmString playfabID;
        /// <summary>
        /// The character that holds the item before the move.
        /// </summary>
        [RequiredField]
        [Tooltip("Unique identifier of the character that currently has the item.")]
        public FsmString givingCharacterID;
        /// <summary>
        /// The character that holds the item after a successful move.
        /// </summary>
        [RequiredField]
        [Tooltip("Unique identifier of the character that will be receiving the item.")]
        public FsmString receivingCharacterID;
        /// <summary>
        /// Identifies the exact instance that moves, not a catalog item.
        /// </summary>
        [RequiredField]
        [Tooltip("Unique instance identifier of the item to be modified.")]
        public FsmString itemInstanceID;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        /// <summary>
        /// Governs only the success message.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// All four identifiers are read when the state is entered and sent together in one
        /// asynchronous call. No other variables are written, except error on failure.
        /// </summary>
        public override void OnEnter()
        {
            MoveItemToCharacterFromCharacterRequest request = new MoveItemToCharacterFromCharacterRequest
            {
                PlayFabId = playfabID.Value,
                GivingCharacterId = givingCharacterID.Value,
                ReceivingCharacterId = receivingCharacterID.Value,
                ItemInstanceId = itemInstanceID.Value
            };
            // The result object is not read, because the only outcome that matters here is
            // success, which leads to Finish.
            PlayFab.PlayFabServerAPI.MoveItemToCharacterFromCharacter(request, result =>
            {
				if (log)
                    UnityEngine.Debug.Log("PVUELog - Moving Item To Character From Character was successful!");
                
                Finish();

            }, errorCall =>
            {
                // Logged regardless of log. The error name is stored and the error event fires, so
                // a failed move never calls Finish.
                UnityEngine.Debug.Log("PVUELog - There was an error Moving Item To Character From Character! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
