/// Description: This Action file manages Function calls for Moving an Item to User from a Character for Server-side.

namespace HutongGames.PlayMaker.Actions
{
	using PlayFab.ServerModels;

	/// <summary>
	/// Moves one item instance from a character back into the owning player's inventory, the
	/// reverse direction of the user-to-character move.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Moves an item from a character's inventory into the owning user's inventory.")]
    public class PVUEActionsServerMoveItemToUserFromCharacter : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose item is being modified.")]
        public FsmString playfabID;
        /// <summary>
        /// The character that currently holds the item.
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
        /// Only the success message depends on it.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Sends the player, character and instance IDs in a single asynchronous call. Nothing but
        /// error is written.
        /// </summary>
        public override void OnEnter()
        {
            MoveItemToUserFromCharacterRequest request = new MoveItemToUserFromCharacterRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                ItemInstanceId = itemInstanceID.Value
            };
            // The result is ignored; reaching this callback is the sign of success.
            PlayFab.PlayFabServerAPI.MoveItemToUserFromCharacter(request, result =>
            {
				if (log)
                    UnityEngine.Debug.Log("PVUELog - Moving Item To User From Character was successful!");
                
                Finish();

            }, errorCall =>
            {
                // Logged whether or not log is set. The error event fires and Finish is not
                // called.
                UnityEngine.Debug.Log("PVUELog - There was an error Moving Item To User From Character! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
