/*
 * Fetches one character's inventory and currency data from PlayFab and copies it into PlayMaker
 * variables when the state is entered. OnEnter builds the request from the character and catalog
 * fields and sends it. The call is asynchronous, so the outputs are only filled later, inside the
 * success callback, which then calls Finish. Each returned item and recharge entry is wrapped in a
 * ScriptableObject so it can sit in an object-typed FsmArray, and each dictionary is split into
 * parallel key and value arrays. On failure the action stores the error text and sends errorEvent
 * without calling Finish.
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
	 * Retrieves the specified character's current inventory of virtual goods
	 */
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves the specified character's current inventory of virtual goods.")]
	public class PVUEActionsClientGetCharacterInventory : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;

		[Tooltip("Used to limit results to only those from a specific catalog version.")]
		public FsmString catalogVersion;

		[ActionSection("Response Properties")]

		[Tooltip("Unique identifier of the character for this inventory. (Read Only)")]
		public FsmString characterIDResponse;
		
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(ItemInstance))]
		[Tooltip("Array of inventory items belonging to the character. (Read Only)")]
		public FsmArray inventory;

		[ArrayEditor(VariableType.String)]
		[Tooltip("Array of virtual currency balance(s) belonging to the character. Key of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrency_Keys;

		[ArrayEditor(VariableType.Int)]
		[Tooltip("Array of virtual currency balance(s) belonging to the character. Value of Key-Value Pair. (Read Only)")]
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
			var request = new GetCharacterInventoryRequest()
			{
				CharacterId = characterID.Value,
				CatalogVersion = catalogVersion.Value
			};
			
			// The callbacks run after OnEnter has returned, so the response fields are not valid
			// until Finish or errorEvent has fired.
			PlayFabClientAPI.GetCharacterInventory(request, (result) =>
			{
				characterIDResponse.Value = result.CharacterId;

				// One wrapper per returned item, in server order; an empty inventory gives an
				// empty array, which replaces whatever the variable held before.
				ItemInstance[] items = new ItemInstance[result.Inventory.Count];
				for (int i = 0; i < result.Inventory.Count; i++)
				{
					items[i] = ScriptableObject.CreateInstance<ItemInstance>();
					items[i].itemInstance = result.Inventory[i];
				}
				inventory.Values = items;
				
				// A Dictionary's Keys and Values enumerate in matching order, so copying them
				// separately keeps each code beside its amount, e.g. {A:100, B:5} becomes keys [A,
				// B] and values [100, 5].
				List<string> tempVC_Keys = new List<string>(result.VirtualCurrency.Keys);
				List<int> tempVC_Values = new List<int>(result.VirtualCurrency.Values);

				List<string> tempVCRC_Keys = new List<string>(result.VirtualCurrencyRechargeTimes.Keys);
				List<PlayFab.ClientModels.VirtualCurrencyRechargeTime> tempVCRC_Values = new List<PlayFab.ClientModels.VirtualCurrencyRechargeTime>(result.VirtualCurrencyRechargeTimes.Values);

				VirtualCurrency_Keys.Values = tempVC_Keys.ToArray();
				// FsmArray stores elements as object, so the balances are boxed into a new object
				// array; Convert.ToInt32 on an int leaves the number unchanged.
				VirtualCurrency_Values.Values = new object[tempVC_Values.Count];
				for (int i = 0; i < tempVC_Values.Count; i++)
				{
					VirtualCurrency_Values.Values[i] = Convert.ToInt32(tempVC_Values[i]);
				}

				VirtualCurrencyRecharge_Keys.Values = tempVCRC_Keys.ToArray();
				VirtualCurrencyRecharge_Values.Values = new object[tempVCRC_Values.Count];
				// Recharge entries are objects rather than numbers, so each is wrapped like an
				// inventory item, keeping index order with VirtualCurrencyRecharge_Keys.
				VirtualCurrencyRechargeTime[] inventory2 = new VirtualCurrencyRechargeTime[result.VirtualCurrencyRechargeTimes.Count];
				for (int i = 0; i < result.VirtualCurrencyRechargeTimes.Count; i++)
				{
					inventory2[i] = ScriptableObject.CreateInstance<VirtualCurrencyRechargeTime>();
					inventory2[i].virtualCurrencyRechargeTime = tempVCRC_Values[i];
				}
				VirtualCurrencyRecharge_Values.Values = inventory2;

				if(log == true) { Debug.Log("PVUELog - Getting Character Inventory was successful (Client)!"); }
				Finish();
			}, (errorCall) =>
			{
				// Failures are always written to the Unity console, whatever the log flag says.
				Debug.Log("PVUELog - There was an error Getting Character Inventory (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			});
		}
	}
}
