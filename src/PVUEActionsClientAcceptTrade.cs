/*
 * Accepts another player's open trade through the PlayFab client API when its PlayMaker state is
 * entered. OnEnter builds the request from the inspector variables and sends it, and the reply
 * comes later through one of two callbacks. On success, the returned trade is wrapped for
 * tradeInfo and the action finishes. On failure, the error text is stored and errorEvent fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
  [Tooltip("Accepts an open trade. If the call is successful, the offered and accepted items will be swapped between the two players' inventories.")]
  public class PVUEActionsClientAcceptTrade : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("Player who opened the trade.")]
    public FsmString offeringPlayerID;

    [RequiredField]
    [Tooltip("Trade identifier.")]
    public FsmString tradeID;

    [Tooltip("Items from the accepting player's or guild's inventory in exchange for the offered items in the trade. In the case of a gift, this will be null.")]
    [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
    public FsmArray acceptedInstanceIds;
    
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
      // The FSM array's values are copied into a new List<string>, which is the type the request
      // field takes.
      List<string> StringAcceptedInstanceIds = new List<string>(acceptedInstanceIds.Values.Cast<string>());
      AcceptTradeRequest request = new AcceptTradeRequest {
        OfferingPlayerId = offeringPlayerID.Value,
        TradeId = tradeID.Value,
        AcceptedInventoryInstanceIds = StringAcceptedInstanceIds
      };

      PlayFabClientAPI.AcceptTrade(request, result => {
        // CreateInstance is used because the wrapper is a ScriptableObject. That lets an
        // FsmObject, which only holds Unity objects, carry the SDK trade.
        TradeInfo iTradeInfo = ScriptableObject.CreateInstance<TradeInfo>();
        iTradeInfo.tradeInfo = result.Trade;
        tradeInfo.Value = iTradeInfo;
        
        if (log)
        { Debug.Log("PVUELog - Accepting Trade was successful (Client)!"); }
        // Finish is only reached on success, so after a failed call the state moves on only
        // through errorEvent.
        Finish();
      }, errorCall =>
      {
        // Failures are logged whether or not log is set; that flag only controls the success
        // message.
        Debug.Log("PVUELog - There was an error Accepting Trade (Client)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      }, null, null);
    }
  }
}
