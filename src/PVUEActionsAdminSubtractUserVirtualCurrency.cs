using WeltaLin.AdminModels;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Decrements the user's balance of the specified virtual currency by the stated amount.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Decrements the user's balance of the specified virtual currency by the stated amount.")]
    public class PVUEActionsAdminSubtractUserVirtualCurrency : FsmStateAction
    {
        #region Request Parameters

        /// <summary>
        /// amount is an int. One call can remove at most 2,147,483,647, and the value is sent
        /// without any sign or range check.
        /// </summary>
        [ActionSection("Request Properties")]

        /// <summary>
        /// PlayFab unique identifier of the user whose virtual currency balance is to be decreased.
        /// </summary>
        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be decreased.")]
        public FsmString playfabID;

        /// <summary>
        /// Name of the virtual currency which is to be decremented.
        /// </summary>
        [RequiredField]
        [Tooltip("Name of the virtual currency which is to be decremented.")]
        public FsmString virtualCurrency;

        /// <summary>
        /// Amount to be subtracted from the user balance of the specified virtual currency.
        /// </summary>
        [RequiredField]
        [Tooltip("Amount to be subtracted from the user balance of the specified virtual currency.")]
        public FsmInt amount;

        #endregion

        #region Response Parameters

        /// <summary>
        /// These outputs are set only in the success callback. After an error they still hold
        /// whatever an earlier run left in them.
        /// </summary>
        [ActionSection("Response Properties")]

        /// <summary>
        /// User currency was subtracted from.
        /// </summary>
        [Tooltip("User currency was subtracted from. (Read Only)")]
        public FsmString thePlayfabID;

        /// <summary>
        /// Name of the virtual currency which was modified.
        /// </summary>
        [Tooltip("Name of the virtual currency which was modified. (Read Only)")]
        public FsmString virtualCurrencyModified;

        /// <summary>
        /// Amount added or subtracted from the user's virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded.
        /// </summary>
        [Tooltip("Amount added or subtracted from the user's virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded. (Read Only)")]
        public FsmInt balanceChange;

        /// <summary>
        /// Balance of the virtual currency after modification.
        /// </summary>
        [Tooltip("Balance of the virtual currency after modification. (Read Only)")]
        public FsmInt balance;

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
        /// OnEnter only sends the request. The action keeps running until the success callback
        /// calls Finish or the error callback fires errorEvent.
        /// </summary>
        public override void OnEnter()
        {
            // Prepare our Request
            var Request = new SubtractUserVirtualCurrencyRequest
            {
                /// PlayFab unique identifier of the user whose balance is to be decreased.
                PlayFabId = playfabID.Value,

                /// Name of the virtual currency which is to be decremented.
                VirtualCurrency = virtualCurrency.Value,

                /// Amount to be subtracted from the user balance.
                Amount = amount.Value
            };

            PlayFabAdminAPI.SubtractUserVirtualCurrency(Request,
                // This here is the Success Callback.
                (result) =>
                {
                    // Pull the info about our Result.
                    thePlayfabID.Value = result.PlayFabId;
                    // balanceChange and balance come from the service's reply, not from amount and
                    // the old balance computed here.
                    virtualCurrencyModified.Value = result.VirtualCurrency;
                    balanceChange.Value = result.BalanceChange;
                    balance.Value = result.Balance;

                    // log affects only this success message. Errors are always logged.
                    if (log == true)
                    {
                        UnityEngine.Debug.Log("PVUELog - Subtracting User Virtual Currency was successful!");
                    }

                    this.Finish();
                },
                // This here is the Error Callback.
                (errorCall) =>
                {
                    // Failure never calls Finish. Leaving the state depends on errorEvent.
                    UnityEngine.Debug.Log("PVUELog - There was an error Subtracting User Virtual Currency! The error is: '" + errorCall.Error + "'!");
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }

        #endregion
    }
}
