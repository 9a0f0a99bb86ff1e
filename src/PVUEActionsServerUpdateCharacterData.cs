/*
 * Writes and removes custom data on one character through the server's UpdateCharacterData call.
 * OnEnter pairs Data_Keys and Data_Values by index into a dictionary and turns keysToRemove into a
 * string list. It sends both with the IDs and the permission, which Reset defaults to Private. The
 * success callback copies the new data version into dataVersion and finishes; the error callback
 * logs, stores the error code text and fires errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using System;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Creates and updates the title-specific custom data for the user's character which is readable and writable by the client.")]
	public class PVUEActionsServerUpdateCharacterData : FsmStateAction {
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed..")]
		public FsmString playfabID;
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID for a specific character owned by a user.")]
		public FsmString characterID;
		[Tooltip("User specific data for this title. Key of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] 
		public FsmArray Data_Keys;
		[Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] 
		public FsmArray Data_Values;
		[Tooltip("Optional list of Data-keys to remove from UserData. Some SDKs cannot insert null-values into Data due to language constraints. Use this to delete the keys directly.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)] 
		public FsmArray keysToRemove;
		[Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
		public UserDataPermission permission;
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
		public override void Reset()
		{
			permission = UserDataPermission.Private;
		}
		
		public PVUEActionsServerUpdateCharacterData () {
		}
		
		public override void OnEnter()
		{
			// Pairing is by position: keys [a, b] with values [1, 2] give {a:1, b:2}. The loop is
			// bounded by Data_Keys, so Data_Values must be at least as long or indexing throws. A
			// duplicate key makes Add throw ArgumentException, and a key that is not a string
			// becomes null through as and makes Add throw ArgumentNullException. All of these
			// happen before any request is sent.
			Dictionary<string, string> requestData = new Dictionary<string, string> ();
			
			for (int i = 0; i < Data_Keys.Values.Length; i++) {
				requestData.Add (Data_Keys.Values [i] as string, Data_Values.Values [i] as string);
			}
			
			// Elements that are not strings turn into null entries rather than being skipped.
			List<string> dataToDelete = new List<string> (Array.ConvertAll (keysToRemove.Values, v => v as string));
			
			
			
			var request = new UpdateCharacterDataRequest {
				PlayFabId = playfabID.Value,
				CharacterId = characterID.Value,
				Data = requestData,
				KeysToRemove = dataToDelete,
				Permission = permission
			};
			PlayFabServerAPI.UpdateCharacterData(request, result => {
				
				// Convert.ToInt32 throws OverflowException if the reported version exceeds
				// Int32.MaxValue.
				dataVersion.Value = Convert.ToInt32 (result.DataVersion);
				
				if (log) {
					UnityEngine.Debug.Log ("PVUELog - Updating Character Data was successful (Server)!");
				}
				
				Finish ();
			},
			errorCall => {
				UnityEngine.Debug.Log ("PVUELog - There was an error Updating Character Data (Server)! The error is: '" + errorCall.Error + "'!");
				
				error.Value = errorCall.Error.ToString ();
				
				Fsm.Event (errorEvent);
				
			});
		}
	}
}
