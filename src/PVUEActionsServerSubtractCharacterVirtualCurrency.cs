/// Description: This Action file manages Function calls for Subtracting Character Virtual Currency for Server-side.

namespace HutongGames.PlayMaker.Actions
{
	using PlayFab.ServerModels;

	/// <summary>
	/// Subtracts an amount of a named virtual currency from one character of a player. It then
	/// reports the currency name and the new balance that the server returns.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Decrements the character's balance of the specified virtual currency by the stated amount.")]
    public class PVUEActionsServerSubtractCharacterVirtualCurrency : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be decreased.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        [RequiredField]
        [Tooltip("Name of the virtual currency which is to be decremented.")]
        public FsmString virtualCurrency;
        /// <summary>
        /// Sent as given; the server works out the resulting balance.
        /// </summary>
        [RequiredField]
        [Tooltip("Amount to be subtracted from the user balance of the specified virtual currency.")]
        public FsmInt amount;

        [ActionSection("Response Properties")]

        [Tooltip("Name of the virtual currency which was modified. (Read Only)")]
        public FsmString virtualCurrencyResponse;
        [Tooltip("Balance of the virtual currency after modification. (Read Only)")]
        public FsmInt balance;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Builds the request from the current values and makes one asynchronous call. Both outputs
        /// are written before Finish, so later states can read them.
        /// </summary>
        public override void OnEnter()
        {
            SubtractCharacterVirtualCurrencyRequest request = new SubtractCharacterVirtualCurrencyRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId = characterID.Value,
                VirtualCurrency = virtualCurrency.Value,
                Amount = amount.Value
            };
            PlayFab.PlayFabServerAPI.SubtractCharacterVirtualCurrency(request, result =>
            {
                // Both outputs are taken from the response. If the server reports a balance of 40,
                // for example, balance becomes 40 whatever amount was sent.
                virtualCurrencyResponse.Value = result.VirtualCurrency;
                balance.Value = result.Balance;

                if (log)
                    UnityEngine.Debug.Log("PVUELog - Subtracting Character Virtual Currency was successful (Server)!");

                Finish();

            }, errorCall =>
            {
                // Logged even when log is off. Outputs are left as they were, and the error event
                // fires instead of Finish.
                UnityEngine.Debug.Log("PVUELog - There was an error Subtracting Character Virtual Currency (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
