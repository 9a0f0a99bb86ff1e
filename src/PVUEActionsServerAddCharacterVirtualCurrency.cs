/*
 * Adds an amount of one virtual currency to a single character through the PlayFab server API, as
 * a PlayMaker state action. When the state is entered, OnEnter copies the four request variables
 * into a request and starts an asynchronous call, and the state stays active until a callback
 * runs. On success the currency name and new balance go to the response variables and the action
 * finishes. On failure the error text is stored and errorEvent is sent.
 */
using System;

using UnityEngine;

using HutongGames.PlayMaker;

using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Increments the character's balance of the specified virtual currency by the stated amount.")]
    public class PVUEActionsServerAddCharacterVirtualCurrency : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be increased.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        [RequiredField]
        [Tooltip("Name of the virtual currency which is to be incremented.")]
        public FsmString virtualCurrency;
        [RequiredField]
        [Tooltip("Amount to be added to the user balance of the specified virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded.")]
        public FsmInt amount;

        [ActionSection("Response Properties")]
        [Tooltip("Name of the virtual currency which was modified. (Read Only)")]
        public FsmString virtualCurrencyModified;
        [Tooltip("Balance of the virtual currency after modification. (Read Only)")]
        public FsmInt balance;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
 
        public override void OnEnter()
        {
            // The request variables are read once, at state entry, so changing them while the call
            // is pending does not alter what is sent.
            var request = new AddCharacterVirtualCurrencyRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                VirtualCurrency = virtualCurrency.Value,
                Amount = amount.Value
            };

            // The call returns at once; the callback that runs later writes into this action's FSM
            // variables.
            PlayFabServerAPI.AddCharacterVirtualCurrency(request, result =>
            {
                virtualCurrencyModified.Value = result.VirtualCurrency;
                // Balance is the currency total after the server applied the change, not the
                // amount that was added.
                balance.Value = result.Balance;

                if (log == true) { Debug.Log("PVUELog - Adding Character Virtual Currency was successful (Server)!"); }
                // Finish is called only on this path, so the action completes only when the call
                // succeeds.
                Finish();
            }, errorCall =>
            {
                // This message is logged whatever the log flag says, unlike the success message.
                Debug.Log("PVUELog - There was an error Adding Character Virtual Currency (Server)! The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();
                // Finish is not called here, so the state leaves only through whatever transition
                // errorEvent has.
                Fsm.Event(errorEvent);
            });
        }
    }
}
