/*
 * Opens one container item the player owns, found by its instance ID, and returns the contents
 * through state-machine variables. The request can also carry a key instance, a character and a
 * catalog version. The success callback wraps each granted item in a new ScriptableObject so it
 * can sit in an object-typed FsmArray. It also splits the granted-currency dictionary into two
 * parallel arrays, where index i of the keys matches index i of the values. Only success calls
 * Finish; failure stores the error code and fires errorEvent.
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
	// Implements: https://api.playfab.com/Documentation/Client/method/UnlockContainerInstance
	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Opens the specified container, with the specified key (when required), and returns the contents of the opened container. If the container (and key when relevant) are consumable (RemainingUses > 0), their RemainingUses will be decremented, consistent with the operation of ConsumeItem.")]
	
	public class PVUEActionsClientUnlockContainerInstance : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("ItemInstanceId of the container to unlock.")]
		public FsmString containerItemInstanceID;

		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		
		/// <summary>
		/// Optional input copied straight into the request; no check here ties it to the container
		/// being opened.
		/// </summary>
		[Tooltip("ItemInstanceId of the key that will be consumed by unlocking this container. If the container requires a key, this parameter is required.")]
		public FsmString keyItemInstanceID;
		
		[Tooltip("Specifies the catalog version that should be used to determine container contents. If unspecified, uses catalog associated with the item instance.")]
		public FsmString catalogVersion;
		
		[ActionSection("Response Properties")]

		[Tooltip("Unique instance identifier of the container unlocked. (Read Only)")]
		public FsmString unlockedItemInstanceID;

		[Tooltip("Unique instance identifier of the key used to unlock the container, if applicable. (Read Only)")]
		public FsmString unlockedWithItemInstanceID;

		[Tooltip("Items granted to the player as a result of unlocking the container. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.ItemInstance), "", 0, 0, 65536)]
		public FsmArray grantedItems;
		
		[Tooltip("Virtual currency granted to the player as a result of unlocking the container. Key (String) of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray VirtualCurrency_Keys;
		
		/// <summary>
		/// Parallel to VirtualCurrency_Keys: the amount at index i belongs to the currency named at
		/// index i.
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
			UnlockContainerInstanceRequest request = new UnlockContainerInstanceRequest();
			request.ContainerItemInstanceId = containerItemInstanceID.Value;
			request.CharacterId = characterID.Value;
			request.KeyItemInstanceId = keyItemInstanceID.Value;
			request.CatalogVersion = catalogVersion.Value;

			PlayFabClientAPI.UnlockContainerInstance(request, new System.Action<UnlockContainerItemResult>(
				(result) => 
				{       
					// Handle request results (Some info as comments only, avaliable ones are in the request)
					unlockedItemInstanceID.Value = result.UnlockedItemInstanceId;
					
					unlockedWithItemInstanceID.Value = result.UnlockedWithItemInstanceId;

					// One wrapper per granted item, in the server's order; an empty grant list
					// gives an empty array and replaces any earlier contents.
					WeltaLin.ClientModels.ItemInstance [] itemsF = new WeltaLin.ClientModels.ItemInstance [result.GrantedItems.Count];
					
					for (int i = 0; i < result.GrantedItems.Count; i++)
					{
						// New instances are created on every call instead of reusing earlier ones;
						// the previous array's wrappers are simply replaced.
						itemsF [i] = ScriptableObject.CreateInstance <WeltaLin.ClientModels.ItemInstance>();
						
						itemsF [i].itemInstance = result.GrantedItems [i];
					}
					
					grantedItems.Values = itemsF;
					
					// A Dictionary's Keys and Values enumerate in the same order, so copying both
					// keeps each currency paired with its amount; {Gold: 50, Gems: 5} becomes keys
					// [Gold, Gems] and values [50, 5].
					List<string> myKeys = new List<string>(result.VirtualCurrency.Keys);

					List<uint> myVals = new List<uint>(result.VirtualCurrency.Values);			
					
					VirtualCurrency_Keys.Values = myKeys.ToArray();
					
					VirtualCurrency_Values.Values = new object [myVals.Count];

					// The reply holds amounts as unsigned ints but the FSM int array holds Int32,
					// so each is converted; a value above 2,147,483,647 makes Convert.ToInt32
					// throw OverflowException, and the callback stops before Finish.
					for (int i = 0; i < myVals.Count; i++)
					{
						VirtualCurrency_Values.Values [i] = Convert.ToInt32(myVals[i]);
					}
					
					if (log)
					{
						Debug.Log("PVUELog - Unlocking Container Instance was successful (Client)!");
					}

					Finish ();
				}), new System.Action<PlayFabError>(
					(errorCall) => 
					{
						Debug.Log("PVUELog - There was an error Unlocking Container Instance (Client)! The error is: '" + errorCall.Error + "'!");

						error.Value = errorCall.Error.ToString();

						Fsm.Event(errorEvent);
					}));
		}
	}
}
