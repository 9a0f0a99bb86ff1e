/*
 * Fetches the current player's trades through the PlayFab client API and splits them into two FSM
 * arrays, one for open trades and one for accepted trades. The status filter set in the inspector
 * goes into the request. When the asynchronous reply arrives, each SDK trade is wrapped in its own
 * ScriptableObject so the object-typed FsmArrays can hold it. Both arrays are written before
 * Finish is called.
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
  public class PVUEActionsClientGetPlayerTrades : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [Tooltip("Returns only trades with the given status. If null, returns all trades.")]
    public TradeStatus statusFilter;
    
    [ActionSection("Response Properties")]
    [UIHint(UIHint.Variable)]
    [Tooltip("The trades for this player which are currently available to be accepted. (Read Only)")]
    [ArrayEditor(typeof(TradeInfo), "", 0, 0, 65536)]
    public FsmArray openedTrades;

    [UIHint(UIHint.Variable)]
    [Tooltip("History of trades which this player has accepted. (Read Only)")]
    [ArrayEditor(typeof(TradeInfo), "", 0, 0, 65536)]
    public FsmArray acceptedTrades;

    [ActionSection("Miscellaneous Properties")]
    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
      GetPlayerTradesRequest request = new GetPlayerTradesRequest {
        StatusFilter = statusFilter
      };

      PlayFabClientAPI.GetPlayerTrades(request, result => {
        // Each output array is sized from the server list, so its length matches exactly, and an
        // empty list gives an empty array that replaces any old values. For example, three open
        // trades give openedTrades three wrappers, with index i holding OpenedTrades[i].
        TradeInfo[] iOpenedTrades = new TradeInfo[result.OpenedTrades.Count];
        for (int iTradeInfoCount=0; iTradeInfoCount < result.OpenedTrades.Count; iTradeInfoCount++)
        {
          iOpenedTrades[iTradeInfoCount] = ScriptableObject.CreateInstance<TradeInfo>();
          iOpenedTrades[iTradeInfoCount].tradeInfo = result.OpenedTrades[iTradeInfoCount];
        }

        openedTrades.Values = iOpenedTrades;

        // The accepted list is handled the same way, using its own loop counter over
        // AcceptedTrades.
        TradeInfo[] iAcceptedTrades = new TradeInfo[result.AcceptedTrades.Count];
        for (int oTradeInfoCount=0; oTradeInfoCount < result.AcceptedTrades.Count; oTradeInfoCount++)
        {
          iAcceptedTrades[oTradeInfoCount] = ScriptableObject.CreateInstance<TradeInfo>();
          iAcceptedTrades[oTradeInfoCount].tradeInfo = result.AcceptedTrades[oTradeInfoCount];
        }

        acceptedTrades.Values = iAcceptedTrades;

        if (log)
        { Debug.Log("PVUELog - Getting Player Trades was successful (Client)!"); }
        Finish();
      }, errorCall =>
      {
        // This is logged whatever the log flag says. Neither output array is written on this path,
        // so both keep their previous contents.
        Debug.Log("PVUELog - There was an error Getting Player Trades (Client)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      }, null, null);
    }
  }
}
