/*
 * Reads the signed-in player's inventory and virtual currency state from PlayFab and stores it in
 * PlayMaker variables. The request carries no parameters, so OnEnter only starts the asynchronous
 * call. The success callback wraps each item and each recharge time in a ScriptableObject, splits
 * the currency and recharge dictionaries into parallel key and value arrays, and then calls
 * Finish. The failure callback stores the error name and fires errorEvent instead.
 */
using System;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using HutongGames.PlayMaker;
using Object = UnityEngine.Object;
using WeltaLin.ClientModels;
using ItemInstance = WeltaLin.ClientModels.ItemInstance;
using VirtualCurrencyRechargeTime = WeltaLin.ClientModels.VirtualCurrencyRechargeTime;

namespace HutongGames.PlayMaker.Actions
{
	/*
	 * Retrieves the user's current inventory of virtual goods
	 */
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the user's current inventory of virtual goods.")]
	public class PVUEActionsClientGetUserInventory : FsmStateAction
	{
		[ActionSection("Response Properties")]

		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(ItemInstance))]
		[Tooltip("Array of inventory items belonging to the user.")]
		public FsmArray inventory;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Array of virtual currency balance(s) belonging to the user. Key of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrency_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip("Array of virtual currency balance(s) belonging to the user. Value of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrency_Values;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrencyRecharge_Keys;

		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(VirtualCurrencyRechargeTime))]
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
			// No fields are set, so there is nothing to configure in the editor for the request
			// side of this action.
			var request = new GetUserInventoryRequest();
			
			PlayFabClientAPI.GetUserInventory(request, (result) =>
			{
				// The array length equals the server's item count, so an empty inventory yields an
				// empty array and previous contents of the variable are replaced.
				ItemInstance[] items = new ItemInstance[result.Inventory.Count];
				for (int i = 0; i < result.Inventory.Count; i++)
				{
					items[i] = ScriptableObject.CreateInstance<ItemInstance>();
					items[i].itemInstance = result.Inventory[i];
				}
				inventory.Values = items;

				// Keys and Values of one Dictionary enumerate in the same order, so index i in
				// both lists refers to the same currency.
				List<string> tempVC_Keys = new List<string>(result.VirtualCurrency.Keys);
				List<int> tempVC_Values = new List<int>(result.VirtualCurrency.Values);

				List<string> tempVCRC_Keys = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);
				List<PlayFab.ClientModels.VirtualCurrencyRechargeTime> tempVCRC_Values = new List<PlayFab.ClientModels.VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);

				VirtualCurrency_Keys.Values = tempVC_Keys.ToArray();
				VirtualCurrency_Values.Values = new object[tempVC_Values.Count];
				for (int i = 0; i < tempVC_Values.Count; i++)
				{
					VirtualCurrency_Values.Values[i] = Convert.ToInt32(tempVC_Values[i]);
				}
				
				VirtualCurrencyRecharge_Keys.Values = tempVCRC_Keys.ToArray();
				// Recharge entries are objects, so each is wrapped rather than boxed, and stays
				// index-aligned with VirtualCurrencyRecharge_Keys.
				VirtualCurrencyRechargeTime[] inventory2 = new VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];
				for (int i = 0; i < result.VirtualCurrencyRechargeTimes.Count; i++)
				{
					inventory2[i] = ScriptableObject.CreateInstance<VirtualCurrencyRechargeTime>();
					inventory2[i].virtualCurrencyRechargeTime = tempVCRC_Values[i];
				}
				VirtualCurrencyRecharge_Values.Values = inventory2;

				if(log == true) { Debug.Log("PVUELog - Getting User Inventory was successful (Client)!"); }
				Finish();
			}, (errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Getting User Inventory (Client)! The error is: '" + errorCall.Error + "'!");
				// Stores the error code's name from ToString, not a longer message.
				error.Value = errorCall.Error.ToString();
				// Finish is not called on failure, so the state only leaves through a transition
				// on errorEvent.
				Fsm.Event(errorEvent);
			});
		}
	}
}
