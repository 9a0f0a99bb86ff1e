/*
 * Opens a container found by its catalog item ID rather than an instance ID; the caller supplies
 * no key, and the reply says which instance and key were used. Results go back into state-machine
 * variables. Request building, result handling and error handling follow the instance-based
 * unlock. Granted items are wrapped in new ScriptableObjects for an object array, and the currency
 * dictionary is split into matching key and value arrays. Success calls Finish; failure fires
 * errorEvent without finishing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	// This will search the player's inventory for a matching catalog item, and will
	// consume the item faster than the alternative of querying for a specific item
	// by instance ID.
	
	// Implements: https://api.playfab.com/Documentation/Client/method/UnlockContainerItem
	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Searches target inventory for an ItemInstance matching the given CatalogItemId, if necessary unlocks it using an appropriate key, and returns the contents of the opened container. If the container (and key when relevant) are consumable (RemainingUses > 0), their RemainingUses will be decremented, consistent with the operation of ConsumeItem.")]

	public class PVUEActionsClientUnlockContainerItem : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Catalog ItemId of the container type to unlock.")]
		public FsmString containerItemID;
		
		/// <summary>
		/// Optional input passed through unchanged; the action itself never chooses a catalog.
		/// </summary>
		[Tooltip("Specifies the catalog version that should be used to determine container contents. If unspecified, uses default/primary catalog.")]
		public FsmString catalogVersion;
		
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user")]
		public FsmString characterID;
		

		
		[ActionSection("Response Properties")]

		[Tooltip("Unique instance identifier of the container unlocked. (Read Only)")]
		public FsmString unlockedItemInstanceID;

		/// <summary>
		/// The request sends no key, so this output is the only place the state machine learns
		/// which key, if any, was consumed.
		/// </summary>
		[Tooltip("Unique instance identifier of the key used to unlock the container, if applicable. (Read Only)")]
		public FsmString unlockedWithItemInstanceID;

		/// <summary>
		/// PlayMaker object arrays hold Unity objects, hence the ScriptableObject wrapper built in
		/// the success callback.
		/// </summary>
		[Tooltip("Items granted to the player as a result of unlocking the container. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.ItemInstance), "", 0, 0, 65536)]
		public FsmArray grantedItems;
		
		[Tooltip("Virtual currency granted to the player as a result of unlocking the container. Key (String) of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray VirtualCurrency_Keys;
		
		/// <summary>
		/// Parallel to VirtualCurrency_Keys by index.
		/// </summary>
		[Tooltip("Virtual currency granted to the player as a result of unlocking the container. Value (Int) of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int, "", 0, 0, 65536)]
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
			// Create request object (Some info as comments only, avaliable ones are in the request)
			UnlockContainerItemRequest request = new UnlockContainerItemRequest();
			request.ContainerItemId = containerItemID.Value;
			request.CharacterId = characterID.Value;
			request.CatalogVersion = catalogVersion.Value;

			PlayFabClientAPI.UnlockContainerItem(request, new System.Action<UnlockContainerItemResult>(
				(result) => 
				{       
					// Handle request results (Some info as comments only, avaliable ones are in the request)
					unlockedItemInstanceID.Value = result.UnlockedItemInstanceId;
					
					unlockedWithItemInstanceID.Value = result.UnlockedWithItemInstanceId;

					// Sized from the grant count, so an empty grant leaves an empty array and
					// replaces earlier results.
					WeltaLin.ClientModels.ItemInstance [] itemsF = new WeltaLin.ClientModels.ItemInstance [result.GrantedItems.Count];
					
					for (int i = 0; i < result.GrantedItems.Count; i++)
					{
						itemsF [i] = ScriptableObject.CreateInstance <WeltaLin.ClientModels.ItemInstance>();
						
						itemsF [i].itemInstance = result.GrantedItems [i];
					}
					
					grantedItems.Values = itemsF;
					
					// Keys and Values of one Dictionary enumerate in matching order, which keeps
					// the two output arrays paired; {Gold: 50} becomes keys [Gold] and values
					// [50].
					List<string> myKeys = new List<string>(result.VirtualCurrency.Keys);

					List<uint> myVals = new List<uint>(result.VirtualCurrency.Values);			
					
					VirtualCurrency_Keys.Values = myKeys.ToArray();
					
					VirtualCurrency_Values.Values = new object [myVals.Count];

					// Each unsigned amount is converted to Int32 for the FSM array; anything above
					// 2,147,483,647 makes Convert.ToInt32 throw OverflowException, and the
					// callback stops before Finish.
					for (int i = 0; i < myVals.Count; i++)
					{
						VirtualCurrency_Values.Values [i] = Convert.ToInt32(myVals[i]);
					}
					
					if (log)
					{
						Debug.Log("PVUELog - Unlocking Container Item was successful (Client)!");
					}

					Finish ();
				}), new System.Action<PlayFabError>(
					(errorCall) => 
					{
						Debug.Log("PVUELog - There was an error Unlocking Container Item (Client)! The error is: '" + errorCall.Error + "'!");

						// The code name is stored before errorEvent fires, so the state the event
						// leads to can read it on entry; the action is not finished here.
						error.Value = errorCall.Error.ToString();

						Fsm.Event(errorEvent);
					}));
		}
	}
}
