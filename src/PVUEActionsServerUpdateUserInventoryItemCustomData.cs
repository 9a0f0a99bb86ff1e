/*
 * Edits the custom key-value data on one inventory item instance of a player through the PlayFab
 * server API, removing some keys and writing others in a single request. OnEnter first turns the
 * FSM arrays into a key list and a string dictionary, then sends the request and returns; the
 * state stays active until a callback runs. Success only finishes the action, since no result data
 * is read. Failure stores the error code in error and fires errorEvent.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab;
using UnityEngine;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the key-value pair data tagged to the specified item, which is read-only from the client.")]
	public class PVUEActionsServerUpdateUserInventoryItemCustomData : FsmStateAction
	{
		//Request Inputs
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;

		[RequiredField]
		[Tooltip("Unique instance identifier of the item to be modified.")]
		public FsmString itemInstanceID;

		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] //Fixed to an array of 65,536 maximum
		[RequiredField]
		[Tooltip("Array of itemIds to grant to the user.")]
		public FsmArray keysToRemove;

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] //Fixed to an array of 65,536 maximum
		[Tooltip("Key-value pairs to be written to the custom data. Key (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		public FsmArray Data_Keys;

		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] //Fixed to an array of 65,536 maximum
		[Tooltip("Key-value pairs to be written to the custom data. Value (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		public FsmArray Data_Values;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			//Get string lists from FSM array of strings to use with PlayFab API.
			var keysToRemoveList = new List<string>();
			// The as cast turns any non-string entry into null instead of throwing.
			for (int i = 0; i < keysToRemove.Values.Length; i++)
			{
				keysToRemoveList.Add(keysToRemove.Values[i] as string);
			}
			//Create generic dictionary becuse Data_Keys and Data_Values ia an array!!!
			var DictionaryTemp = new Dictionary<string, string>();
			// Data_Keys drives the loop, and keys and values are paired by index, so keys [a, b]
			// with values [x, y] give a→x and b→y. Extra values are ignored. Fewer values than
			// keys throw IndexOutOfRangeException, and a repeated key makes Dictionary.Add throw
			// ArgumentException, both before any request is sent.
			for (int i = 0; i < Data_Keys.Values.Length; i++)
			{
				DictionaryTemp.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
			}

			// Removals and writes travel together in this one request, so both take effect or the
			// single failure callback runs.
			var request = new UpdateUserInventoryItemDataRequest
			{
				PlayFabId = playfabID.Value,
				ItemInstanceId = itemInstanceID.Value,
				CharacterId = characterID.Value,
				KeysToRemove = keysToRemoveList,
				Data = DictionaryTemp
			};
			PlayFabServerAPI.UpdateUserInventoryItemCustomData(request, (result) =>
			{
				if (log){
					Debug.Log("PVUELog - Updating User Inventory Item Custom Data was successful!");
				}
				Finish();
            }, (errorCall) =>
			{
				Debug.Log("PVUELog - There was an error Updating User Inventory Item Custom Data! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
            });
		}    
	}
}
