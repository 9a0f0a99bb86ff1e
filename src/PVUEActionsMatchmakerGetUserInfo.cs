/*
 * Gets a player's details for an external matchmaker from PlayFab's matchmaker API and spreads the
 * reply over FSM variables. Plain strings are copied straight across. The inventory and the
 * recharge times are wrapped one by one in ScriptableObjects so object-typed FsmArrays can hold
 * them. The reply's two dictionaries, currency balances and recharge times, are each split into a
 * pair of parallel arrays, with keys in one and values in the other, where index i of both belongs
 * to the same currency. Every output is written before Finish is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab.MatchmakerModels;
using PlayFab;
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin.MatchmakerModels; // PVUE - Matchmaker
using ItemInstance = WeltaLin.MatchmakerModels.ItemInstance;
using VirtualCurrencyRechargeTime = WeltaLin.MatchmakerModels.VirtualCurrencyRechargeTime;

namespace HutongGames.PlayMaker.Actions
{
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Matchmaker")]
  [Tooltip("Retrieves the relevant details for a specified user, which the external match-making service can then use to compute effective matches.")]
  public class PVUEActionsMatchmakerGetUserInfo : FsmStateAction
  {
    [ActionSection("Request Properties")]
    [RequiredField]
    [Tooltip("PlayFab unique identifier of the user whose information is being requested.")]
    public FsmString playfabID;

    [RequiredField]
    [Tooltip("Minimum catalog version for which data is requested (filters the results to only contain inventory items which have a catalog version of this or higher).")]
    public FsmInt minCatalogVersion;
    
    [ActionSection("Response Properties")]
    [Tooltip("PlayFab unique identifier of the user whose information was requested. (Read Only)")]
    public FsmString playfabIDResponse;

    [Tooltip("PlayFab unique user name. (Read Only)")]
    public FsmString userName;

    [Tooltip("Title specific display name, if set. (Read Only)")]
    public FsmString titleDisplayName;

    [UIHint(UIHint.Variable)]
    [ArrayEditor(typeof(ItemInstance), "", 0, 0, 65536)]
    [Tooltip("Array of inventory items belonging to the user.")]
    public FsmArray inventory;

    [Tooltip("Array of virtual currency balance(s) belonging to the user. Key of Key-Value Pair. (Read Only)")]
    [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
    public FsmArray VirtualCurrency_Keys;

    [Tooltip("Array of virtual currency balance(s) belonging to the user. Value of Key-Value Pair. (Read Only)")]
    [ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
    public FsmArray VirtualCurrency_Values;

    [Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)")]
    [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
    public FsmArray VirtualCurrencyRecharge_Keys;

    [UIHint(UIHint.Variable)]
    [Tooltip("Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair. (Read Only)")]
    [ArrayEditor(typeof(VirtualCurrencyRechargeTime), "", 0, 0, 65536)]
    public FsmArray VirtualCurrencyRecharge_Values;

    [Tooltip("Boolean indicating whether the user is a developer. (Read Only)")]
    public FsmString isDeveloper;

    [Tooltip("Steam unique identifier, if the user has an associated Steam account. (Read Only)")]
    public FsmString steamID;

    [ActionSection("Miscellaneous Properties")]
    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    public override void OnEnter()
    {
      UserInfoRequest request = new UserInfoRequest {
        PlayFabId = playfabID.Value,
        MinCatalogVersion = minCatalogVersion.Value
      };

      PlayFabMatchmakerAPI.UserInfo(request, result => {
        playfabIDResponse.Value = result.PlayFabId;
        userName.Value = result.Username;
        titleDisplayName.Value = result.TitleDisplayName;
        isDeveloper.Value = result.IsDeveloper.ToString();
        steamID.Value = result.SteamId;

        // The inventory array is sized from the reply, so its length always matches, and an empty
        // inventory gives an empty array. Each item gets its own wrapper, with index i holding
        // Inventory[i].
        ItemInstance[] pInventory = new ItemInstance[result.Inventory.Count];
        for (int ItemCount=0; ItemCount < result.Inventory.Count; ItemCount++)
        {
          pInventory[ItemCount] = ScriptableObject.CreateInstance<ItemInstance>();
          pInventory[ItemCount].itemInstance = result.Inventory[ItemCount];
        }

        inventory.Values = pInventory;

        // Set the defaults for the Parallel Arrays
        List<string> StringKeys = new List<string>(result.VirtualCurrency.Keys);
        // Keys and Values of the same unchanged dictionary enumerate in the same order, so
        // position i in the key list and in the value list describe one currency. For example,
        // balances {AA: 100, BB: 5} give keys [AA, BB] and values [100, 5].
        List<int> IntValues = new List<int>(result.VirtualCurrency.Values);

        List<string> StringVCRTKeys = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);
        // The recharge-time dictionary is split the same way. Its values stay as SDK objects here
        // and are wrapped further down.
        List<PlayFab.MatchmakerModels.VirtualCurrencyRechargeTime> VCRTValues = new List<PlayFab.MatchmakerModels.VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);

        VirtualCurrency_Keys.Values = StringKeys.ToArray();

        // The FsmArray holds object values, so a new object array of matching length is made and
        // each int is stored in it boxed. Convert.ToInt32 on an int returns the value unchanged.
        VirtualCurrency_Values.Values = new object[IntValues.Count];
        for (int VCCount=0; VCCount < IntValues.Count; VCCount++)
        {
          VirtualCurrency_Values.Values[VCCount] = Convert.ToInt32(IntValues[VCCount]);
        }

        VirtualCurrencyRecharge_Keys.Values = StringVCRTKeys.ToArray();

        // Wrapper i takes VCRTValues[i], the value paired with StringVCRTKeys[i], so the two
        // recharge arrays stay aligned. Reordering either list would break that pairing.
        VirtualCurrencyRechargeTime[] pVirtualCurrencyRechargeTimes = new VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];
        for (int RechargeTimeCount=0; RechargeTimeCount < result.VirtualCurrencyRechargeTimes.Count; RechargeTimeCount++)
        {
          pVirtualCurrencyRechargeTimes[RechargeTimeCount] = ScriptableObject.CreateInstance<VirtualCurrencyRechargeTime>();
          pVirtualCurrencyRechargeTimes[RechargeTimeCount].virtualCurrencyRechargeTime = VCRTValues[RechargeTimeCount];
        }

        VirtualCurrencyRecharge_Values.Values = pVirtualCurrencyRechargeTimes;

        if (log)
        { Debug.Log("PVUELog - Getting User Info was successful (Matchmaker)!"); }
        Finish();
      }, errorCall =>
      {
        // This is logged even with log off. None of the outputs are touched on this path, so they
        // keep their previous values.
        Debug.Log("PVUELog - There was an error Getting User Info (Matchmaker)! The error is: '" + errorCall.Error + "'!");
        error.Value = errorCall.Error.ToString();
        Fsm.Event(errorEvent);
      }, null, null);
    }
  }
}
