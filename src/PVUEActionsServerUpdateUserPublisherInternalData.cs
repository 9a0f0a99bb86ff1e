using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions {
	
	/// <summary>
	/// Updates the publisher-specific custom data for the user which cannot be accessed by the client.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the publisher-specific custom data for the user which cannot be accessed by the client.")]
	public class PVUEActionsServerUpdateUserPublisherInternalData : FsmStateAction {

		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		/// <summary>
		/// A repeated or null key makes Dictionary.Add throw before the request is built.
		/// </summary>
		[Tooltip("User specific data for this title. Key (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray Data_Keys;
		[Tooltip("User specific data for this title. Value (String) of Key-Value Pair. Data stored for the specified user data key.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray Data_Values;
		/// <summary>
		/// Treated as key names to delete. An empty array sends an empty list.
		/// </summary>
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray keysToRemove;

		/// <summary>
		/// dataVersion is set only on success, and Convert.ToInt32 throws OverflowException above
		/// 2147483647.
		/// </summary>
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

		/// <summary>
		/// No permission is sent with this request. Finish is called only on success, and a failure
		/// fires errorEvent.
		/// </summary>
		public override void OnEnter() {

			// Converting the FsmArray of Data_Keys and Data_Values into Dictionary<string, string>.
			Dictionary<string, string> keyValuePair = new Dictionary<string, string>();
			// Values are read by the keys' index, so Data_Values must hold at least as many
			// entries as Data_Keys.
			for (int i = 0; i < ((object[])Data_Keys.Values).Length; i++) {
				// Keys must be unique and non-null, because Add throws on either.
				keyValuePair.Add(((object[])Data_Keys.Values)[i] as string, ((object[])Data_Values.Values)[i] as string);
			}

			// Converting the FsmArray of keysToRemove into a List of string.
			List<string> keysList = new List<string>();
			foreach (object key in (object[])keysToRemove.Values) {
				keysList.Add(key as string);
			}

			// Converting the playfabID from FsmString to String.
			UpdateUserInternalDataRequest request = new UpdateUserInternalDataRequest {
				PlayFabId = playfabID.Value,
				Data = keyValuePair,
				KeysToRemove = keysList
			};

			// Send the request and wait for a successful response.
			PlayFabServerAPI.UpdateUserPublisherInternalData(request, result => {

				// Converting the DataVersion from uint to FsmInt.
				dataVersion.Value = Convert.ToInt32(result.DataVersion);

				// Fire the log event if log turned on.
				if (log == true) {
					Debug.Log("PVUELog - Updating User Publisher Internal Data was successful (Server)!");
				}
				
				Finish();

			}, errorCall => {
				// Logged regardless of the log flag.
				Debug.Log("PVUELog - There was an error Updating User Publisher Internal Data (Server)! The error is: '" + errorCall.Error + "'!");
				
				// Store the error to get it from another actions and then! Send the Fire event
				error.Value = errorCall.Error.ToString();
				// error is set before the event so the target state has it.
				Fsm.Event(errorEvent);
			});
		}
	}
}
