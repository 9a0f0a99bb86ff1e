using WeltaLin.AdminModels;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Increments the specified virtual currency by the stated amount.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Increments the specified virtual currency by the stated amount.")]
    public class PVUEActionsAdminAddUserVirtualCurrency : FsmStateAction
    {
        #region Request Parameters

        /// <summary>
        /// playfabID and virtualCurrency are RequiredField, so the PlayMaker editor flags them when
        /// left unset. amount is an int, so one call can add at most 2,147,483,647.
        /// </summary>
        [ActionSection("Request Properties")]

        /// <summary>
        /// PlayFab unique identifier of the user whose virtual currency balance is to be increased.
        /// </summary>
        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be increased.")]
        public FsmString playfabID;

        /// <summary>
        /// Name of the virtual currency which is to be incremented.
        /// </summary>
        [RequiredField]
        [Tooltip("Name of the virtual currency which is to be incremented.")]
        public FsmString virtualCurrency;

        /// <summary>
        /// Amount to be added to the user balance of the specified virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded.
        /// </summary>
        [RequiredField]
        [Tooltip("Amount to be added to the user balance of the specified virtual currency. Maximum VC balance is Int32 (2,147,483,647). Any increase over this value will be discarded.")]
        public FsmInt amount;

        #endregion

        #region Response Parameters

        /// <summary>
        /// These outputs are written only by the success callback. After an error they keep
        /// whatever values they held before the call.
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

        /// <summary>
        /// log gates only the success message. The error callback always writes to the Unity
        /// console.
        /// </summary>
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
        /// The request is sent and OnEnter returns at once. The action stays active until the
        /// success callback calls Finish or the error callback fires errorEvent.
        /// </summary>
        public override void OnEnter()
        {
            // Prepare our Request
            var Request = new AddUserVirtualCurrencyRequest
            {
                /// PlayFab unique identifier of the user whose balance is to be increased.
                PlayFabId = playfabID.Value,

                /// Name of the virtual currency which is to be incremented.
                VirtualCurrency = virtualCurrency.Value,

                /// Amount to be added to the user balance.
                Amount = amount.Value
            };

            PlayFabAdminAPI.AddUserVirtualCurrency(Request,
                // This here is the Success Callback.
                (result) =>
                {
                    // Pull the info about our Result.
                    thePlayfabID.Value = result.PlayFabId;
                    // balanceChange is what the service reports, not a copy of amount. Under the
                    // Int32 cap noted above it can be smaller than amount.
                    virtualCurrencyModified.Value = result.VirtualCurrency;
                    balanceChange.Value = result.BalanceChange;
                    balance.Value = result.Balance;

                    if (log == true)
                    {
                        UnityEngine.Debug.Log("PVUELog - Adding User Virtual Currency was successful!");
                    }

                    this.Finish();
                },
                // This here is the Error Callback.
                (errorCall) =>
                {
                    // Finish is never called on this path. The state can only be left on failure
                    // through errorEvent.
                    UnityEngine.Debug.Log("PVUELog - There was an error Adding User Virtual Currency! The error is: '" + errorCall.Error + "'!");
                    // This stores the name of the PlayFab error code, the same text the log line
                    // above prints.
                    error.Value = errorCall.Error.ToString();
                    Fsm.Event(errorEvent);
                }
            );
        }

        #endregion
    }
}
