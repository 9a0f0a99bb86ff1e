/*
 * Writes title-specific internal user data through the PlayFab admin API. OnEnter builds a
 * key-value dictionary from the parallel Data_Keys and Data_Values arrays, copies keysToRemove as
 * strings, and sends them with playfabID. This request carries no permission setting. Success
 * stores the returned data version and finishes the action, while failure stores the error text
 * and raises errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Updates the title-specific custom data for the user which cannot be accessed by the client.")]
	public class PVUEActionsAdminUpdateUserInternalData : FsmStateAction {
		
		[ActionSection("Request Properties")]
		[RequiredField, Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		[ArrayEditor(VariableType.String), Tooltip("User specific data for this title. Key (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		public FsmArray Data_Keys;
		[ArrayEditor(VariableType.String), Tooltip("User specific data for this title. Value (String) of Key-Value Pair. Data stored for the specified user data key.")]
		public FsmArray Data_Values;
		[ArrayEditor(VariableType.String), Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
		public FsmArray keysToRemove;
		
		[ActionSection("Response Properties")]
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)")]
		public FsmInt dataVersion;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		
		
		public override void OnEnter() {
			
			Dictionary<string, string> conformedData = new Dictionary<string, string> ();
			
			// Pairs are matched by index, and Data_Keys alone sets the count. With keys
			// ["x","y","x"] and values ["1","2","3"], the loop throws on the second "x" because
			// Dictionary.Add rejects duplicate keys. A values array shorter than the keys array
			// throws IndexOutOfRangeException instead.
			for (int i = 0; i < Data_Keys.Values.Length; i++) {
				conformedData.Add((Data_Keys.Values[i] as string), (Data_Values.Values[i] as string));
			}
			
			// Each element is copied as a string. The list copies it, so the request no
			// longer follows the FSM array.
			List<string> keysToBeRemoved = new List<string> (Array.ConvertAll(keysToRemove.Values, v => v as string));
			
			UpdateUserInternalDataRequest Request = new UpdateUserInternalDataRequest () {
				PlayFabId = playfabID.Value,
				Data = conformedData,
				KeysToRemove = keysToBeRemoved
			};
			
			PlayFabAdminAPI.UpdateUserInternalData(Request, (result) => {

				// A version above int.MaxValue makes Convert.ToInt32 throw OverflowException
				// inside the callback.
				dataVersion.Value = Convert.ToInt32 (result.DataVersion);

				if (log) {
					Debug.Log ("PVUELog - Updating User Internal Data was successful!");
				}

				Finish ();

			}, (errorCall) => {

				Debug.Log("PVUELog - There was an error Updating User Internal Data! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// The action does not finish on this path; the state moves on only through a
				// transition on errorEvent.
				Fsm.Event (errorEvent);

			});
			
		}
		
	}
	
}
