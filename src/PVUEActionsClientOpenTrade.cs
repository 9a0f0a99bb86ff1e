/*
 * Opens a new trade through the PlayFab client API, offering some of the player's inventory
 * instances in return for catalog items, optionally limited to named players. OnEnter turns the
 * three string FsmArrays into lists, sends the request and returns. The success callback wraps the
 * created trade for the FSM and finishes. The failure callback stores the error and fires
 * errorEvent.
 */
using System;
using System.Collections.Generic;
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
  [Tooltip("Opens a new outstanding trade.")]
  public class PVUEActionsClientOpenTrade : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [Tooltip("Player inventory items offered for trade. If not set, the trade is effectively a gift request.")]
    [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
    public FsmArray offeredInventoryInstanceIds;

    [Tooltip("Catalog items accepted for the trade. If not set, the trade is effectively a gift.")]
    [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
    public FsmArray requestedCatalogItemIds;

    [Tooltip("Players who are allowed to accept the trade. If null, the trade may be accepted by any player. If empty, the trade may not be accepted by any player.")]
    [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
    public FsmArray allowedPlayerIds;
    
    [ActionSection("Response Properties")]
    [UIHint(UIHint.Variable)]
    [Tooltip("Details about trade which was just accepted. (Read Only)")]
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
      // Each FSM array is copied into a new List<string> for the request. An empty allowedPlayerIds
      // array reaches the request as null, so any player may accept the trade, as the field's
      // tooltip describes.
      List<string> StringOfferedInstanceIds = new List<string>(Array.ConvertAll<object, string>(offeredInventoryInstanceIds.Values, v => v as string));
      List<string> StringRequestedCatalogItemIds = new List<string>(Array.ConvertAll<object, string>(requestedCatalogItemIds.Values, v => v as string));
      List<string> StringAllowedPlayerIds = allowedPlayerIds.Length == 0 ? null : new List<string>(Array.ConvertAll<object, string>(allowedPlayerIds.Values, v => v as string));

      OpenTradeRequest request = new OpenTradeRequest {
        OfferedInventoryInstanceIds = StringOfferedInstanceIds,
        RequestedCatalogItemIds = StringRequestedCatalogItemIds,
        AllowedPlayerIds = StringAllowedPlayerIds
      };

      PlayFabClientAPI.OpenTrade(request, result => {
        // The returned trade is wrapped in a ScriptableObject so the FsmObject variable can hold
        // it, and states after Finish read it from tradeInfo.
        TradeInfo iTradeInfo = ScriptableObject.CreateInstance<TradeInfo>();
        iTradeInfo.tradeInfo = result.Trade;
        tradeInfo.Value = iTradeInfo;
        
        if (log)
        { Debug.Log("PVUELog - Opening Trade was successful (Client)!"); }
        Finish();
      }, errorCall =>
      {
        // Failures are always logged. On this path tradeInfo keeps its old value and Finish is not
        // called.
        Debug.Log("PVUELog - There was an error Opening Trade (Client)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      }, null, null);
    }
  }
}
