using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions {
	
	/// <summary>
	/// Retrieves the title-specific custom data for the user which can only be read by the client.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Retrieves the title-specific custom data for the user which can only be read by the client.")]
	public class PVUEActionsServerGetUserReadOnlyData : FsmStateAction {

        /// <summary>
        /// Must identify the user, since server calls act on the player named here.
        /// </summary>
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;
        /// <summary>
        /// This array always becomes a list, so an empty array sends an empty Keys list rather than
        /// none.
        /// </summary>
        [Tooltip("Specific keys to search for in the custom user data.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray keys;
        /// <summary>
        /// Must be zero or more. Convert.ToUInt32 throws OverflowException on a negative value
        /// before the request is sent.
        /// </summary>
        [Tooltip("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
        public FsmInt ifChangedFromDataVersion;

		[ActionSection("Response Properties")]
		[Tooltip("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
		public FsmString thePlayfabID;
		/// <summary>
		/// Set from the returned uint. Convert.ToInt32 throws OverflowException for a version above
		/// 2147483647.
		/// </summary>
		[Tooltip("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
		public FsmInt dataVersion;
		[Tooltip("User specific data for this title. Key (String) of Key-Value Pair.(Read Only)")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray Data_Keys;
		[UIHint(UIHint.Variable)]
		[Tooltip("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. (Read Only)")]
		[ArrayEditor(typeof(WeltaLin.ServerModels.UserDataRecord), "", 0, 0, 65536)]
		public FsmArray Data_Values;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Outputs are written only in the callbacks, after OnEnter has returned. Finish is called
        /// on success only; a failure fires errorEvent instead.
        /// </summary>
        public override void OnEnter() {

			// Converting the FsmArray of keys into a List of string and convert it from string array.
			List<string> keysParam = new List<string>(Array.ConvertAll(keys.Values, v => v as string));

			
            // Converting the playfabID from FsmString into String and the ifChangedFromDataVersion from FsmInt to UInt32.
            GetUserDataRequest request = new GetUserDataRequest {
                Keys = keysParam,
				PlayFabId = playfabID.Value,
				IfChangedFromDataVersion = Convert.ToUInt32(ifChangedFromDataVersion.Value)
            };

			// Send the request and wait for a successful response.
			PlayFabServerAPI.GetUserReadOnlyData(request, result => {
                thePlayfabID.Value = result.PlayFabId;

                // Create the Data_Keys list to fill the data result keys into it after that we convert it into an array to be compatible with Data_Keys.
                List<string> keysList = new List<string>(result.Data.Keys);
                // Keys and Values of the returned Dictionary enumerate in matching order, so both
                // arrays line up by index.
                Data_Keys.Values = keysList.ToArray();

                List<PlayFab.ServerModels.UserDataRecord> valueList = new List<PlayFab.ServerModels.UserDataRecord>(result.Data.Values);
                WeltaLin.ServerModels.UserDataRecord[] valueArray = new WeltaLin.ServerModels.UserDataRecord[valueList.Count];
                for (int i = 0; i < valueList.Count; i++)
                {
                    // The ScriptableObject wrapper has to come from CreateInstance so the array
                    // holds the record type declared in its editor.
                    valueArray[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserDataRecord>();
                    valueArray[i].userDataRecord = valueList[i];
                }
                Data_Values.Values = valueArray;
                
                // Converting the DataVersion from uint to FsmInt.
                dataVersion.Value = Convert.ToInt32(result.DataVersion);

                // Fire the log event if log turned on.
                if (log == true) {
					Debug.Log("PVUELog - Getting User Data was successful (Server)!");
				}

				Finish();

			}, errorCall => {
				// Errors are logged even when log is off.
				Debug.Log("PVUELog - There was an error Getting User Data (Server)! The error is: '" + errorCall.Error + "'!");
				
				// Store the error to get it from another actions and then! Send the Fire event
				error.Value = errorCall.Error.ToString();
				// error is set first so the next state can read it once the event moves there.
				Fsm.Event(errorEvent);
			});
		}
	}
}
