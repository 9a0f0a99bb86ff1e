/*
 * Spends uses of one item instance in a user's inventory through the PlayFab server API, as a
 * PlayMaker state action. OnEnter sends the user id, item instance id, use count and character id.
 * On success the action stores the item instance id and its remaining uses, then finishes. On
 * failure it keeps the error text and sends errorEvent.
 */
using System.Linq;

using UnityEngine;

using HutongGames.PlayMaker;

using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
    public class PVUEActionsServerConsumeItem : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Unique instance identifier of the item to be consumed.")]
        public FsmString itemInstanceID;
        [RequiredField]
        [Tooltip("Number of uses to consume from the item.")]
        public FsmInt consumeCount;
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;

        [ActionSection("Response Properties")]
        [Tooltip("Unique instance identifier of the item with uses consumed.")]
        public FsmString itemID;
        [Tooltip("Number of uses remaining on the item.")]
        public FsmInt remainingUses;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
 
        public override void OnEnter()
        {
            // characterID is not a required field, but its Value is placed in the request either
            // way.
            var request = new ConsumeItemRequest
            {
                PlayFabId = playfabID.Value,
                ItemInstanceId = itemInstanceID.Value,
                ConsumeCount = consumeCount.Value,
                CharacterId = characterID.Value
            };

            PlayFabServerAPI.ConsumeItem(request, result =>
            {
                // The item instance id is read back from the result rather than copied from the
                // request.
                itemID.Value = result.ItemInstanceId;
                // RemainingUses is the count left after this call's consumption.
                remainingUses.Value = result.RemainingUses;

                if (log == true) { Debug.Log("PVUELog - Consuming Item was successful (Server)!"); }
                // Finish is reached only here, after the outputs have been written.
                Finish();
            }, errorCall =>
            {
                // Always logged, not gated by the log flag.
                Debug.Log("PVUELog - There was an error Consuming Item (Server)! The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();
                // With no Finish on this path, leaving the state depends on errorEvent's
                // transition.
                Fsm.Event(errorEvent);
            });
        }
    }
}
