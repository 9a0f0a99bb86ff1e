/*
 * Adds an amount of one virtual currency to a user's balance through the PlayFab server API, as a
 * PlayMaker state action. OnEnter builds the request from the FSM variables and starts an
 * asynchronous call. The success callback copies the user id, currency name, applied change and
 * resulting balance into the response variables, then finishes the action. The failure callback
 * logs the error, stores its text in error and sends errorEvent, and does not finish the action.
 */
using System;
using System.Linq;

using UnityEngine;

using HutongGames.PlayMaker;

using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Increments the specified virtual currency by the stated amount.")]
    public class PVUEActionsServerAddUserVirtualCurrency : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be increased.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Name of the virtual currency which is to be incremented.")]
        public FsmString virtualCurrency;
        [RequiredField]
        [Tooltip("Amount to be added to the user balance of the specified virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded.")]
        public FsmInt amount;

        [ActionSection("Response Properties")]
        [Tooltip("User currency was subtracted from. (Read Only)")]
        public FsmString thePlayfabID;
        [Tooltip("Name of the virtual currency which was modified. (Read Only)")]
        public FsmString virtualCurrencyModified;
        [Tooltip("Amount added or subtracted from the user's virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded. (Read Only)")]
        public FsmInt balanceChange;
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
            // The values are captured when the state is entered; edits made while the request is
            // in flight are not sent.
            var request = new AddUserVirtualCurrencyRequest
            {
                PlayFabId = playfabID.Value,
                VirtualCurrency = virtualCurrency.Value,
                Amount = amount.Value
            };

            PlayFabServerAPI.AddUserVirtualCurrency(request, result =>
            {
                // The id comes from the server result, so it shows which user was actually
                // changed.
                this.thePlayfabID.Value = result.PlayFabId;
                virtualCurrencyModified.Value = result.VirtualCurrency;
                // BalanceChange is the change the server applied, while Balance is the total it
                // produced; both are kept so the graph can compare them.
                balanceChange.Value = result.BalanceChange;
                balance.Value = result.Balance;

                if (log == true) { Debug.Log("PVUELog - Adding User Virtual Currency was successful (Server)!"); }
                // Completing the action is tied to success alone.
                Finish();
            }, errorCall =>
            {
                // Error logging happens regardless of the log flag.
                Debug.Log("PVUELog - There was an error Adding User Virtual Currency (Server)! The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();
                // The state exits only through the transition bound to errorEvent, because this
                // path never calls Finish.
                Fsm.Event(errorEvent);
            });
        }
    }
}
