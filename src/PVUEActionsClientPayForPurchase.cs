/*
 * Submits the payment step of a PlayFab purchase order and copies the resulting order details and
 * balances into PlayMaker variables. It needs an order ID produced by a StartPurchase action, so
 * in a state machine it runs after that action has succeeded. OnEnter sends the order, provider,
 * currency and provider transaction ID in one asynchronous call. The success callback fills the
 * response fields and calls Finish. The failure callback stores the error and fires errorEvent.
 */
using System;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using HutongGames.PlayMaker;
using Object = UnityEngine.Object;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	/*
	 * Selects a payment option for purchase order created via StartPurchase
	 */
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Selects a payment option for purchase order created via StartPurchase.")]
	public class PVUEActionsClientPayForPurchase : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Purchase order identifier returned from StartPurchase.")]
		public FsmString orderID;

		[RequiredField]
		[Tooltip("Payment provider to use to fund the purchase.")]
		public FsmString providerName;

		[RequiredField]
		[Tooltip("Currency to use to fund the purchase.")]
		public FsmString currency;

		/// <summary>
		/// Not marked required, but its value is always copied into the request whether or not it
		/// is set.
		/// </summary>
		[Tooltip("Payment provider transaction identifier. Required for Facebook Payments.")]
		public FsmString providerTransactionID;

		[ActionSection("Response Properties")]

		[Tooltip("Purchase order identifier. (Read Only)")]
		public FsmString orderIDResponse;

		[Tooltip("Status of the transaction. (Read Only)")]
		public FsmString status;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Virtual currency cost of the transaction. Key (String) of Key-Value Pair. (Read Only)")]
		public FsmArray VCAmount_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip("Virtual currency cost of the transaction. Value (Int) of Key-Value Pair. (Read Only)")]
		public FsmArray VCAmount_Values;
		
		[Tooltip("Real world currency for the transaction. (Read Only)")]
		public FsmString purchaseCurrency;

		[Tooltip("Real world cost of the transaction. (Read Only)")]
		public FsmInt purchasePrice;

		[Tooltip("Local credit applied to the transaction (provider specific). (Read Only)")]
		public FsmInt creditApplied;

		[Tooltip("Provider used for the transaction. (Read Only)")]
		public FsmString providerData;

		[Tooltip("URL to the purchase provider page that details the purchase. (Read Only)")]
		public FsmString purchaseConfirmationPageURL;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Current virtual currency totals for the user. Key (String) of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrency_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip("Current virtual currency totals for the user. Value (Int) of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrency_Values;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			var request = new PayForPurchaseRequest()
			{
				OrderId = orderID.Value,
				ProviderName = providerName.Value,
				Currency = currency.Value,
				ProviderTransactionId = providerTransactionID.Value
			};
			
			PlayFabClientAPI.PayForPurchase(request, (result) =>
			{
				orderIDResponse.Value = result.OrderId;
				// The status is stored as its name, so later states can compare it as text.
				status.Value = result.Status.ToString();

				// Keys and Values of the same Dictionary enumerate in matching order, so a cost of
				// {A:30} becomes keys [A] and values [30].
				List<string> tempVCA_Keys = new List<string>(result.VCAmount.Keys);
				List<int> tempVCA_Values = new List<int>(result.VCAmount.Values);

				VCAmount_Keys.Values = tempVCA_Keys.ToArray();
				VCAmount_Values.Values = new object[tempVCA_Values.Count];
				for (int i = 0; i < tempVCA_Values.Count; i++)
				{
					// Boxed straight into the object array; the balances below pass through
					// Convert.ToInt32 instead, which gives the same numbers for int input.
					VCAmount_Values.Values[i] = tempVCA_Values[i];
				}
				
				purchaseCurrency.Value = result.PurchaseCurrency;
				// If the reported value is of a wider type and exceeds int.MaxValue,
				// Convert.ToInt32 throws inside the callback before Finish is reached.
				purchasePrice.Value = Convert.ToInt32(result.PurchasePrice);
				creditApplied.Value = Convert.ToInt32(result.CreditApplied);
				providerData.Value = result.ProviderData;
				// Stored as returned; nothing here opens or checks the page.
				purchaseConfirmationPageURL.Value = result.PurchaseConfirmationPageURL;

				List<string> tempVC_Keys = new List<string>(result.VirtualCurrency.Keys);
				List<int> tempVC_Values = new List<int>(result.VirtualCurrency.Values);

				VirtualCurrency_Keys.Values = tempVC_Keys.ToArray();
				VirtualCurrency_Values.Values = new object[tempVC_Values.Count];
				for (int i = 0; i < tempVC_Values.Count; i++)
				{
					VirtualCurrency_Values.Values[i] = Convert.ToInt32(tempVC_Values[i]);
				}

				if(log == true) { Debug.Log("PVUELog - Paying For Purchase was successful (Client)!"); }
				Finish();
			}, (errorCall) =>
			{
				// Failures are logged whatever the log flag is set to.
				Debug.Log("PVUELog - There was an error Paying For Purchase (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				// Finish is skipped on this path; the state moves on only through a transition on
				// errorEvent.
				Fsm.Event(errorEvent);
			});
		}
	}
}
