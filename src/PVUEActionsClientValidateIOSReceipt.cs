/*
 * Asks PlayFab to validate an App Store receipt together with the currency and price paid, so the
 * purchase can be checked on the server. The request is sent when the state is entered. Success
 * finishes the action; failure stores the error text and fires errorEvent. No result data is kept.
 */
using PlayFab.ClientModels;
using PlayFab;
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
  [Tooltip("Restores all in-app purchases based on the given refresh receipt.")]
  public class PVUEActionsClientValidateIOSReceipt : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Base64 encoded receipt data, passed back by the App Store as a result of a successful purchase.")]
    public FsmString receiptData;

    [Tooltip("Currency used for the purchase.")]
    public FsmString currencyCode;

    /// <summary>
    /// The price is sent as an int exactly as entered, with no conversion or rounding done here.
    /// </summary>
    [Tooltip("Amount of the stated currency paid for the object.")]
    public FsmInt purchasePrice;

    [ActionSection("Miscellaneous Properties")]
    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
      // All three values are read at the moment the state is entered.
      ValidateIOSReceiptRequest request = new ValidateIOSReceiptRequest {
        ReceiptData = receiptData.Value,
        CurrencyCode = currencyCode.Value,
        PurchasePrice = purchasePrice.Value
      };

      PlayFabClientAPI.ValidateIOSReceipt(request, result => {
        if (log)
        { Debug.Log("PVUELog - Validating iOS Receipt was successful (Client)!"); }
        Finish();
      }, errorCall =>
      {
        // This is logged even with log off, and the action does not finish on this path.
        Debug.Log("PVUELog - There was an error Validating iOS Receipt (Client)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      }, null, null);
    }
  }
}
