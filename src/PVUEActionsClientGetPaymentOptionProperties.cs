/*
 * Copies currency, provider name, price and store credit from one wrapped payment option into FSM
 * variables when the state is entered. OnEnter unwraps the WeltaLin PaymentOption to its PlayFab
 * model, converts the two amounts to int so they fit FsmInt, and calls Finish.
 */
using System;
using HutongGames.PlayMaker;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves all the Response Properties from the provided Payment Options.")]
    public class PVUEActionsClientGetPaymentOptionProperties : FsmStateAction {
        [ActionSection("Request Properties")]
        [RequiredField, UIHint(UIHint.Variable), ObjectType(typeof(PaymentOption)), Tooltip("Available methods by which the user can pay.")]
        public FsmObject paymentOption;
        [ActionSection("Response Properties")]
        [Tooltip("Specific currency to use to fund the purchase.")]
        public FsmString currency;
        [Tooltip("Name of the purchase provider for this option.")]
        public FsmString providerName;
        [Tooltip("Amount of the specified currency needed for the purchase.")]
        public FsmInt price;
        [Tooltip("Amount of existing credit the user has with the provider.")]
        public FsmInt storeCredit;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter() {
            // The as cast yields null for a missing object or one of another type, and the next
            // line dereferences it, so the variable must hold a PaymentOption.
            PaymentOption _PaymenyOption = this.paymentOption.Value as PaymentOption;
            PlayFab.ClientModels.PaymentOption _paymentOption = _PaymenyOption.paymentOption;

            // Response Properties
            this.currency.Value = _paymentOption.Currency;
            this.providerName.Value = _paymentOption.ProviderName;
            // Convert.ToInt32 checks the range instead of wrapping. An amount of 500 stays 500,
            // while one above 2147483647 throws OverflowException, leaving storeCredit unset and
            // Finish uncalled.
            this.price.Value = Convert.ToInt32(_paymentOption.Price);
            this.storeCredit.Value = Convert.ToInt32(_paymentOption.StoreCredit);

            Finish();
        }
    }
}
