using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab.ServerModels;
using PlayFab;

namespace HutongGames.PlayMaker.Actions {
    
    /// <summary>
    /// Updates the publisher-specific custom data for the user which is readable and writable by the client.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the publisher-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsServerUpdateUserPublisherReadOnlyData : FsmStateAction {
	
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;
		/// <summary>
		/// Duplicate or null keys make Dictionary.Add throw in OnEnter.
		/// </summary>
		[Tooltip("User specific data for this title. Key (String) of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray Data_Keys;
		[Tooltip("User specific data for this title. Value (String) of Key-Value Pair. Data stored for the specified user data key.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray Data_Values;
		/// <summary>
		/// Used as key names to delete and sent as KeysToRemove.
		/// </summary>
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray keysToRemove;
		/// <summary>
		/// Sent with the request and applied to every key in Data.
		/// </summary>
		[Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
		public PlayFab.ServerModels.UserDataPermission permission;

        /// <summary>
        /// dataVersion is written only on success. A version above 2147483647 makes Convert.ToInt32
        /// throw OverflowException.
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
        /// Outputs change only in the callbacks. Finish runs on success, and a failure fires
        /// errorEvent without finishing.
        /// </summary>
        public override void OnEnter() {

            // Converting the FsmArray of Data_Keys and Data_Values into Dictionary<string, string>.
            Dictionary<string, string> keyValuePair = new Dictionary<string, string>();
            // Data_Values is indexed alongside Data_Keys and must be at least as long. For
            // example, 4 keys with 4 values send 4 pairs.
            for (int i = 0; i < ((object[])Data_Keys.Values).Length; i++) {
                // Add throws on a repeated or null key, so keys must be unique and non-null.
                keyValuePair.Add(((object[])Data_Keys.Values)[i] as string, ((object[])Data_Values.Values)[i] as string);
            }

            // Converting the FsmArray of keysToRemove into a List of string.
            List<string> keysList = new List<string>(Array.ConvertAll((object[])keysToRemove.Values, k => k as string));

            // Converting the playfabID from FsmString to String.
            UpdateUserDataRequest request = new UpdateUserDataRequest {
                PlayFabId = playfabID.Value,
                Data = keyValuePair,
                KeysToRemove = keysList,
				Permission = permission
            };


			// Send the request and wait for a successful response.
			PlayFabServerAPI.UpdateUserPublisherReadOnlyData(request, result => {

                // Converting the DataVersion from uint to FsmInt.
                dataVersion.Value = Convert.ToInt32(result.DataVersion);

                // Fire the log event if log turned on.
                if (log == true) {
					Debug.Log("PVUELog - Updating User Publisher Read-Only Data was successful (Server)!");
				}
				
				Finish();
			}, errorCall => {
				// Logged whether or not log is on.
				Debug.Log("PVUELog - There was an error Updating User Publisher Read-Olny Data (Server)! The error is: '" + errorCall.Error + "'!");
				
				// Store the error to get it from another actions and then! Send the Fire event
				error.Value = errorCall.Error.ToString();
				// error is filled before the event so the next state can read it.
				Fsm.Event(errorEvent);
			});
		}
	}
}
