/*
 * Looks up one trade, identified by the offering player and the trade ID, through the PlayFab
 * client API when the state is entered. The reply is asynchronous. Success wraps the returned
 * trade in a ScriptableObject, stores it in tradeInfo and finishes the action. Failure stores the
 * error text and fires errorEvent.
 */
using PlayFab.ClientModels;
using PlayFab;
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.ClientModels; // PVUE - Client
using TradeInfo = WeltaLin.ClientModels.TradeInfo;

namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
  [Tooltip("Gets the current status of an existing trade.")]
  public class PVUEActionsClientGetTradeStatus : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Player who opened the trade.")]
    public FsmString offeringPlayerID;

    [RequiredField]
    [Tooltip("Trade identifier as returned by OpenTradeOffer.")]
    public FsmString tradeID;
    
    [ActionSection("Response Properties")]
    [UIHint(UIHint.Variable)]
    [Tooltip("Information about the requested trade. (Read Only)")]
    [ObjectType(typeof(TradeInfo))]
    public FsmObject tradeInfo;

    [ActionSection("Miscellaneous Properties")]
    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
      // Both IDs are passed exactly as they are, with no checks here, so an empty value goes to
      // the server unchanged.
      GetTradeStatusRequest request = new GetTradeStatusRequest {
        OfferingPlayerId = offeringPlayerID.Value,
        TradeId = tradeID.Value
      };

      PlayFabClientAPI.GetTradeStatus(request, result => {
        // A new wrapper is made on every call, so an earlier tradeInfo object is replaced rather
        // than updated.
        TradeInfo iTradeInfo = ScriptableObject.CreateInstance<TradeInfo>();
        iTradeInfo.tradeInfo = result.Trade;
        tradeInfo.Value = iTradeInfo;
        
        if (log)
        { Debug.Log("PVUELog - Getting Trade Status was successful (Client)!"); }
        Finish();
      }, errorCall =>
      {
        // This is logged even when log is off, and tradeInfo is left untouched on failure.
        Debug.Log("PVUELog - There was an error Getting Trade Status (Client)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      }, null, null);
    }
  }
}
