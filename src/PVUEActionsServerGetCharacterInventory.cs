/*
 * Fetches one character's inventory and currency data through the PlayFab server API, as a
 * PlayMaker state action, and flattens it into FSM arrays. OnEnter sends the user, character and
 * optional catalog version. On success each item and each recharge-time entry is wrapped in a new
 * ScriptableObject so it can sit in an FsmArray. Each currency dictionary is split into two arrays
 * whose indices line up, and then the action finishes. On failure the action stores the error and
 * sends errorEvent.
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
    [Tooltip("Retrieves the specified character's current inventory of virtual goods.")]
    public class PVUEActionsServerGetCharacterInventory : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
        public FsmString characterID;
        [Tooltip("Used to limit results to only those from a specific catalog version.")]
        public FsmString catalogVersion;

        [ActionSection("Response Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed. (Read Only)")]
        public FsmString playfabIDResponse;
        [Tooltip("Unique identifier of the character for this inventory. (Read Only)")]
        public FsmString characterIDResponse;
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.ItemInstance))]
        [Tooltip("Array of inventory items belonging to the character. (Read Only)")]
        public FsmArray inventory;
        [ArrayEditor(VariableType.String)]
        [Tooltip("Array of virtual currency balance(s) belonging to the character. Key of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrency_Keys;
        [ArrayEditor(VariableType.Int)]
        [Tooltip("Array of virtual currency balance(s) belonging to the character. Value of Key-Value Pair. (Read Only)")]
        public FsmArray VirtualCurrency_Values;
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.String)]
        public FsmArray VirtualCurrencyRecharge_Keys;
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.ServerModels.VirtualCurrencyRechargeTime))]
        [Tooltip("Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair. (Read Only)")]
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
            // catalogVersion is optional, but its Value is sent as it stands.
            var request = new GetCharacterInventoryRequest
            {
                PlayFabId = playfabID.Value,
                CharacterId  = characterID.Value,
                CatalogVersion = catalogVersion.Value
            };

            PlayFabServerAPI.GetCharacterInventory(request, result =>
            {
                // The ids are echoed from the server result, not copied from the request.
                playfabIDResponse.Value = result.PlayFabId;
                characterIDResponse.Value = result.CharacterId;
                // The ArrayEditor on inventory declares WeltaLin.ServerModels.ItemInstance
                // as the element type. Each server item is therefore wrapped in a new
                // ScriptableObject holding it, and the array order follows result.Inventory.
                WeltaLin.ServerModels.ItemInstance[] listOfItemInstances = new WeltaLin.ServerModels.ItemInstance[result.Inventory.Count];

                for (int i = 0; i < result.Inventory.Count; i++)
                {
                    listOfItemInstances[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.ItemInstance>();
                    listOfItemInstances[i].itemInstance = result.Inventory[i];
                }
                // The whole array is replaced, so any earlier contents of inventory are dropped on
                // each success.
                inventory.Values = listOfItemInstances;

                // Keys and Values of the same dictionary enumerate in the same order, so index i
                // of these two lists is one currency and its balance.
                List<string> VC_Keys = new List<string>(result.VirtualCurrency.Keys);
                List<int> VC_Values = new List<int>(result.VirtualCurrency.Values);
                
                // The recharge dictionary is split the same way; position i in both lists refers
                // to the same currency.
                List<string> VCRecharge_Keys = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);
                List<VirtualCurrencyRechargeTime> VCRecharge_Values = new List<VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);
                                
                VirtualCurrency_Keys.Values = VC_Keys.ToArray();
                // FsmArray holds objects, so each int balance is boxed into a fresh object array
                // of matching length.
                VirtualCurrency_Values.Values = new object[VC_Values.Count];
                for (int i = 0; i < VC_Values.Count; i++) { VirtualCurrency_Values.Values[i] = Convert.ToInt32(VC_Values[i]); }

                VirtualCurrencyRecharge_Keys.Values = VCRecharge_Keys.ToArray();
                VirtualCurrencyRecharge_Values.Values = new object[VCRecharge_Values.Count];
                // CreateInstance requires a ScriptableObject type, so each recharge time needs its
                // own wrapper instance.
                WeltaLin.ServerModels.VirtualCurrencyRechargeTime[] listOfTimes = new WeltaLin.ServerModels.VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];
                // Iterating by index over the list made from Values keeps each wrapper aligned
                // with VirtualCurrencyRecharge_Keys at the same index.
                for (int i = 0; i < result.VirtualCurrencyRechargeTimes.Count; i++)
                {
                    listOfTimes[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.VirtualCurrencyRechargeTime>();
                    listOfTimes[i].virtualCurrencyRechargeTime = VCRecharge_Values[i];
                    
                }
                // This assignment replaces the object array set a few lines above; the wrappers
                // are what the variable finally holds.
                VirtualCurrencyRecharge_Values.Values = listOfTimes; 

                if (log == true) { Debug.Log("PVUELog - Getting Character Inventory was successful (Server)!"); }
                // Finish runs only after every output array has been filled.
                Finish();
            }, errorCall =>
            {
                // Logged regardless of the log flag.
                Debug.Log("PVUELog - There was an error getting the Character's Inventory (Server)! The error is: '" + errorCall.Error + "'!");

                error.Value = errorCall.Error.ToString();
                // Without a Finish call here, the state leaves only via errorEvent's transition.
                Fsm.Event(errorEvent);
            });
        }
    }
}
