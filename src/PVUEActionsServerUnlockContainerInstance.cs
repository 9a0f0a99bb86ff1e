/*
 * Opens one specific container instance in a player's inventory through the PlayFab server API,
 * optionally with a key instance, character and catalog version, and reports what it granted.
 * OnEnter sends a single request and returns, so the state stays active until a callback runs. The
 * success callback wraps each granted item in a new ScriptableObject so it fits an object-typed
 * FSM array. It also splits the granted currency dictionary into two parallel arrays of codes and
 * amounts. Failure stores the error code in error and fires errorEvent instead of finishing.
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
	[Tooltip("Opens the specified container, with the specified key (when required), and returns the contents of the opened container. If the container (and key when relevant) are consumable (RemainingUses > 0), their RemainingUses will be decremented, consistent with the operation of ConsumeItem.")]
	public class PVUEActionsServerUnlockContainerInstance : FsmStateAction
	{
		//Request Inputs
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("PlayFab unique identifier of the user whose virtual currency balance is to be increased.")]
		public FsmString playfabID;

		[RequiredField]
		[Tooltip("ItemInstanceId of the container to unlock.")]
		public FsmString containerItemInstanceID;

		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;

		[Tooltip("ItemInstanceId of the key that will be consumed by unlocking this container. If the container requires a key, this parameter is required.")]
		public FsmString keyItemInstanceID;

		[Tooltip("Specifies the catalog version that should be used to determine container contents. If unspecified, uses catalog associated with the item instance.")]
		public FsmString catalogVersion;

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
			var request = new UnlockContainerInstanceRequest
			{
				ContainerItemInstanceId = containerItemInstanceID.Value,
				PlayFabId = playfabID.Value,
				CharacterId = characterID.Value,
				KeyItemInstanceId = keyItemInstanceID.Value,
				CatalogVersion = catalogVersion.Value
			};
			PlayFabServerAPI.UnlockContainerInstance(request, (result) =>
			{
				unlockedItemInstanceID.Value = result.UnlockedItemInstanceId;
				unlockedWithItemInstanceID.Value = result.UnlockedWithItemInstanceId;

				//Create generic list becuse grantedItems is an array!
				WeltaLin.ServerModels.ItemInstance[] GrantedItemsList = new WeltaLin.ServerModels.ItemInstance[result.GrantedItems.Count];
				// Each granted item gets its own new ScriptableObject wrapper that holds the
				// server's item in itemInstance. Three granted items give a three-element array,
				// and none gives an empty one.
				for (int i = 0; i < result.GrantedItems.Count; i++){
					GrantedItemsList[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.ItemInstance>();
					GrantedItemsList[i].itemInstance = result.GrantedItems[i];
				}
				grantedItems.Values = GrantedItemsList;

				//Create generic list becuse VirtualCurrency_Keys is an array!
				var keysList = new System.Collections.Generic.List<string>(result.VirtualCurrency.Keys);
				// Keys and values come from the same dictionary, and a Dictionary enumerates Keys
				// and Values in matching order. So index i in both FSM arrays describes the same
				// currency, for example code at 0 with its amount at 0.
				var valuesList = new System.Collections.Generic.List<uint>(result.VirtualCurrency.Values);
				VirtualCurrency_Keys.Values = keysList.ToArray();//Array in FSM!
				// Amounts need a fresh object array because each uint is converted to int one by
				// one below.
				VirtualCurrency_Values.Values = new object[valuesList.Count];//Array in FSM!
				for (int i = 0; i < valuesList.Count; i++){
					// Convert.ToInt32 turns 500 into int 500, but it throws OverflowException for
					// an amount above 2,147,483,647, which would end the callback before Finish.
					VirtualCurrency_Values.Values[i] = Convert.ToInt32(valuesList[i]);
				}

				if (log){
					Debug.Log("PVUELog - Unlocking Container Instance was successful (Server)!");
				}
				Finish();
            }, (errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Unlocking Container Instance (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
            });

		}    
	}
}
