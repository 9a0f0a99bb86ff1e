/*
 * Sends an App Store receipt to PlayFab so the player's in-app purchases are restored. The request
 * is sent when the state is entered. Success finishes the action, failure stores the error text
 * and fires errorEvent, and no result data is kept.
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
  public class PVUEActionsClientRestoreIOSPurchases : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Base64 encoded receipt data, passed back by the App Store as a result of a successful purchase.")]
    public FsmString receiptData;

    [ActionSection("Miscellaneous Properties")]
    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
      // The receipt string is passed on unchanged, so it must already be in the base64 form the
      // field describes.
      RestoreIOSPurchasesRequest request = new RestoreIOSPurchasesRequest {
        ReceiptData = receiptData.Value
      };

      PlayFabClientAPI.RestoreIOSPurchases(request, result => {
        if (log)
        { Debug.Log("PVUELog - Restoring iOS Purchases was successful (Client)!"); }
        Finish();
      }, errorCall =>
      {
        // This is logged whatever the log flag says, and Finish is not called here.
        Debug.Log("PVUELog - There was an error Restoring iOS Purchases (Client)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      }, null, null);
    }
  }
}
