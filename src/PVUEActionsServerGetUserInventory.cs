/*
 * Fetches a user's inventory and currency data through the PlayFab server API, as a PlayMaker
 * state action, and flattens it into FSM arrays. OnEnter sends only the user id. The success
 * callback wraps each item and each recharge time in a new ScriptableObject for the FsmArrays. It
 * splits both currency dictionaries into key and value arrays whose indices correspond, then
 * finishes. The failure callback stores the error text and sends errorEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using HutongGames.PlayMaker;

using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the specified user's current inventory of virtual goods.")]
    public class PVUEActionsServerGetUserInventory : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        [ActionSection("Response Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed. (Read Only)")]
        public FsmString playfabIDResponse;
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.ItemInstance))]
        [Tooltip("Array of inventory items belonging to the user. (Read Only)")]
        public FsmArray inventory;
        [ArrayEditor(VariableType.String)]
        [Tooltip("Array of virtual currency balance(s) belonging to the user. Key (String) of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrency_Keys;
        [ArrayEditor(VariableType.Int)]
        [Tooltip("Array of virtual currency balance(s) belonging to the user. Value (Int) of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrency_Values;
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Key (String) of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrencyRecharge_Keys;
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.VirtualCurrencyRechargeTime))]
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Value (Virtual Currency Recharge Time) of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrencyRecharge_Values;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
 
        public override void OnEnter()
        {
            var request = new GetUserInventoryRequest
            {
                PlayFabId = playfabID.Value
            };

            PlayFabServerAPI.GetUserInventory(request, result =>
            {                
                // The user id is taken from the server result rather than echoed from the request.
                playfabIDResponse.Value = result.PlayFabId;
                // The ArrayEditor on inventory declares WeltaLin.ServerModels.ItemInstance
                // as the element type. Each server item gets its own new ScriptableObject wrapper,
                // in result.Inventory order, on every successful call.
                WeltaLin.ServerModels.ItemInstance[] listOfItemInstances = new WeltaLin.ServerModels.ItemInstance[result.Inventory.Count];

                for (int i = 0; i < result.Inventory.Count; i++)
                {
                    listOfItemInstances[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.ItemInstance>();
                    listOfItemInstances[i].itemInstance = result.Inventory[i];
                }
                // Each success replaces the previous inventory array outright.
                inventory.Values = listOfItemInstances;

                // A dictionary's Keys and Values enumerate in the same order, so a currency code
                // and its balance share an index.
                List<string> VC_Keys = new List<string>(result.VirtualCurrency.Keys);
                List<int> VC_Values = new List<int>(result.VirtualCurrency.Values);

                // The recharge entries are split the same way, keeping each code beside its
                // recharge time.
                List<string> VCRecharge_Keys = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);
                List<VirtualCurrencyRechargeTime> VCRecharge_Values = new List<VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);

                VirtualCurrency_Keys.Values = VC_Keys.ToArray();
                // Balances are boxed into an object array because FsmArray stores objects.
                VirtualCurrency_Values.Values = new object[VC_Values.Count];
                for (int i = 0; i < VC_Values.Count; i++) { VirtualCurrency_Values.Values[i] = Convert.ToInt32(VC_Values[i]); }

                VirtualCurrencyRecharge_Keys.Values = VCRecharge_Keys.ToArray();
                VirtualCurrencyRecharge_Values.Values = new object[VCRecharge_Values.Count];
                // The wrapper type must be a ScriptableObject for CreateInstance to accept it.
                WeltaLin.ServerModels.VirtualCurrencyRechargeTime[] listOfTimes = new WeltaLin.ServerModels.VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];
                // Because the loop walks the list built from Values in order, each wrapper lines
                // up with its key in VirtualCurrencyRecharge_Keys.
                for (int i = 0; i < result.VirtualCurrencyRechargeTimes.Count; i++)
                {
                    listOfTimes[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.VirtualCurrencyRechargeTime>();
                    listOfTimes[i].virtualCurrencyRechargeTime = VCRecharge_Values[i];
                    
                }
                // This overwrites the object array assigned just above with the wrapper array.
                VirtualCurrencyRecharge_Values.Values = listOfTimes;             

                if (log == true) { Debug.Log("PVUELog - Getting User Inventory was successful (Server)!"); }
                // The action completes only once all outputs are written.
                Finish();
            }, errorCall =>
            {
                // Logged even when log is off.
                Debug.Log("PVUELog - There was an error Getting User Inventory (Server)! The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();
                // The error path has no Finish, so the state exits through errorEvent.
                Fsm.Event(errorEvent);
            });
        }
    }
}
