/*
 * Selects one wrapped payment option from a PlayMaker array by index, copies its currency,
 * provider name, price and store credit into FSM variables, and keeps the selected wrapper in an
 * object variable. OnEnter runs the lookup, unwrap, conversion and storage in that order, then
 * calls Finish. An exception at any step stops before Finish and leaves the later outputs
 * unchanged.
 */
using System;
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Payment Option properties using given index.")]
    public class PVUEActionsClientGetPaymentOptionPropertiesFromIndex : FsmStateAction {
        [ActionSection("Request Properties")]
        [RequiredField, UIHint(UIHint.Variable), ArrayEditor(typeof(PaymentOption))]
        [Tooltip("Available methods by which the user can pay.")]
        public FsmArray paymentOption;
        [Tooltip("The index of the item requested from the Payment Options.")]
        public FsmInt index;
        [ActionSection("Response Properties")]
        [Tooltip("Specific currency to use to fund the purchase.")]
        public FsmString currency;
        [Tooltip("Name of the purchase provider for this option.")]
        public FsmString providerName;
        [Tooltip("Amount of the specified currency needed for the purchase.")]
        public FsmInt price;
        [Tooltip("Amount of existing credit the user has with the provider.")]
        public FsmInt storeCredit;
        [UIHint(UIHint.Variable), ObjectType(typeof(PaymentOption))]
        [Tooltip("Store the current Payment Option Info.")]
        public FsmObject storePaymentOption;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter() {
            // The lookup is zero-based: with two options, index 1 picks the second and index 2
            // throws IndexOutOfRangeException. An element of another type becomes null and fails
            // on the next line.
            PaymentOption _PaymenyOption = this.paymentOption.Values[index.Value] as PaymentOption;
            PlayFab.ClientModels.PaymentOption _paymentOption = _PaymenyOption.paymentOption;

            // Response Properties
            this.currency.Value = _paymentOption.Currency;
            this.providerName.Value = _paymentOption.ProviderName;
            // The Int32 range is checked, so an amount above 2147483647 throws OverflowException
            // rather than wrapping to a negative price.
            this.price.Value = Convert.ToInt32(_paymentOption.Price);
            this.storeCredit.Value = Convert.ToInt32(_paymentOption.StoreCredit);
            // Saving the wrapper rather than the PlayFab model lets the single-object payment
            // option action read this same option later.
            this.storePaymentOption.Value = _PaymenyOption;

            Finish();
        }
    }
}
