/*
 * Cancels an open trade, given its ID, through the PlayFab client API when the state is entered.
 * The request is sent asynchronously. On success the cancelled trade is wrapped for the FSM and
 * the action finishes; on failure the error text is stored and errorEvent fires.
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
  [Tooltip("Cancels an open trade.")]
  public class PVUEActionsClientCancelTrade : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Trade identifier.")]
    public FsmString tradeID;
    
    [ActionSection("Response Properties")]
    [UIHint(UIHint.Variable)]
    [Tooltip("Details about trade which was just canceled. (Read Only)")]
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
      CancelTradeRequest request = new CancelTradeRequest {
        TradeId = tradeID.Value
      };

      PlayFabClientAPI.CancelTrade(request, result => {
        // The SDK trade is wrapped in a new ScriptableObject so the FsmObject variable can hold
        // it, and a fresh wrapper is made on each success.
        TradeInfo iTradeInfo = ScriptableObject.CreateInstance<TradeInfo>();
        iTradeInfo.tradeInfo = result.Trade;
        tradeInfo.Value = iTradeInfo;
        
        if (log)
        { Debug.Log("PVUELog - Cancelling Trade was successful (Client)!"); }
        Finish();
      }, errorCall =>
      {
        // The error is logged even with log off, and Finish is not called on this path.
        Debug.Log("PVUELog - There was an error Cancelling Trade (Client)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      }, null, null);
    }
  }
}
