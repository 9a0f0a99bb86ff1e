/*
 * Unlocks a container in a player's inventory chosen by its catalog item ID rather than by
 * instance, through the PlayFab server API, optionally scoped to a character and catalog version.
 * No key instance is passed. OnEnter sends one request and returns, so the state stays active
 * until a callback runs. Success fills the unlocked and key instance IDs, an object array of
 * wrapped granted items and two parallel currency arrays, then finishes. Failure writes the error
 * code to error and fires errorEvent without finishing.
 */
using System;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using UnityEngine;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Searches target inventory for an ItemInstance matching the given CatalogItemId, if necessary unlocks it using an appropriate key, and returns the contents of the opened container. If the container (and key when relevant) are consumable (RemainingUses > 0), their RemainingUses will be decremented, consistent with the operation of ConsumeItem.")]
	public class PVUEActionsServerUnlockContainerItem : FsmStateAction
	{
		//Request Inputs
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be increased.")]
		public FsmString playfabID;

		[RequiredField]
		[Tooltip("Catalog ItemId of the container type to unlock.")]
		public FsmString containerItemID;

		[Tooltip("Specifies the catalog version that should be used to determine container contents. If unspecified, uses default/primary catalog.")]
		public FsmString catalogVersion;

		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user")]
		public FsmString characterID;

		//Response Outputs
		[ActionSection("Response Properties")]
		[Tooltip("Unique instance identifier of the container unlocked. (Read Only)")]
		public FsmString unlockedItemInstanceID;

		[Tooltip("Unique instance identifier of the key used to unlock the container, if applicable. (Read Only)")]
		public FsmString unlockedWithItemInstanceID;

		[ArrayEditor(typeof(WeltaLin.ServerModels.ItemInstance), "", 0, 0, 65536)] //Fixed to an array of 65,536 maximum
		[UIHint(UIHint.Variable)]
		[Tooltip("Items granted to the player as a result of unlocking the container. (Read Only)")]
		public FsmArray grantedItems;

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] //Fixed to an array of 65,536 maximum
		[Tooltip("Virtual currency granted to the player as a result of unlocking the container. Key (String) of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrency_Keys;

		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)] //Fixed to an array of 65,536 maximum
		[Tooltip("Virtual currency granted to the player as a result of unlocking the container. Value (Int) of Key-Value Pair. (Read Only)")]
		public FsmArray VirtualCurrency_Values;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			var request = new UnlockContainerItemRequest
			{
				ContainerItemId = containerItemID.Value,
				PlayFabId = playfabID.Value,
				CharacterId = characterID.Value,
				CatalogVersion = catalogVersion.Value
			};
			PlayFabServerAPI.UnlockContainerItem(request, (result) =>
			{
				unlockedItemInstanceID.Value = result.UnlockedItemInstanceId;
				// The request names no key, so this result field is the only place where the key
				// instance used by the server shows up.
				unlockedWithItemInstanceID.Value = result.UnlockedWithItemInstanceId;

				//Create generic list becuse grantedItems is an array!
				WeltaLin.ServerModels.ItemInstance[] GrantedItemsList = new WeltaLin.ServerModels.ItemInstance[result.GrantedItems.Count];
				// Each granted item is wrapped in its own new ScriptableObject, with the server's
				// item kept in itemInstance. Two granted items give a two-element array, and none
				// gives an empty one.
				for (int i = 0; i < result.GrantedItems.Count; i++){
					GrantedItemsList[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.ItemInstance>();
					GrantedItemsList[i].itemInstance = result.GrantedItems[i];
				}
				grantedItems.Values = GrantedItemsList;

				//Create generic list becuse VirtualCurrency_Keys is an array!
				var keysList = new System.Collections.Generic.List<string>(result.VirtualCurrency.Keys);
				// Keys and Values of one dictionary enumerate in matching order, so index i in
				// VirtualCurrency_Keys and VirtualCurrency_Values describes the same currency.
				var valuesList = new System.Collections.Generic.List<uint>(result.VirtualCurrency.Values);
				VirtualCurrency_Keys.Values = keysList.ToArray();//Array in FSM!
				// Amounts go into a new object array because each uint is converted to int one at
				// a time.
				VirtualCurrency_Values.Values = new object[valuesList.Count];//Array in FSM!
				for (int i = 0; i < valuesList.Count; i++){
					// Convert.ToInt32 throws OverflowException for an amount above 2,147,483,647,
					// which would end the callback before Finish is reached.
					VirtualCurrency_Values.Values[i] = Convert.ToInt32(valuesList[i]);
				}

				if (log){
					Debug.Log("PVUELog - Unlocking Container Item was successful (Server)!");
				}
				Finish();
            }, (errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Unlocking Container Item (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
            });

		}    
	}
}
