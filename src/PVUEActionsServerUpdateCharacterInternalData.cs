/*
 * Writes and removes character data that the server API keeps out of client reach, using
 * UpdateCharacterInternalData. OnEnter builds a key-value dictionary from the index-paired
 * Data_Keys and Data_Values arrays and a removal list from keysToRemove. It sends them in an
 * UpdateCharacterDataRequest together with the IDs and the permission, which Reset sets to
 * Private. Success stores the returned data version and finishes; failure logs, writes the error
 * code text to error and fires errorEvent, leaving the action unfinished.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using System;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Updates the title-specific custom data for the user's character which cannot be accessed by the client.")]
	public class PVUEActionsServerUpdateCharacterInternalData : FsmStateAction {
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

		public PVUEActionsServerUpdateCharacterInternalData () {
		}
		
		public override void OnEnter()
		{
			// The dictionary is built from the two arrays by index: keys [hp, mp] and values [90,
			// 20] give hp→90 and mp→20. Data_Keys sets the count, so a shorter Data_Values throws
			// IndexOutOfRangeException, and a repeated or null key makes Dictionary.Add throw. In
			// either case the call below is never made.
			Dictionary<string, string> requestData = new Dictionary<string, string> ();
			
			for (int i = 0; i < Data_Keys.Values.Length; i++) {
				requestData.Add (Data_Keys.Values [i] as string, Data_Values.Values [i] as string);
			}
			
			List<string> dataToDelete = new List<string> (Array.ConvertAll<object, string> (keysToRemove.Values, v => v as string));
			
			
			
			var request = new UpdateCharacterDataRequest {
				PlayFabId = playfabID.Value,
				CharacterId = characterID.Value,
				Data = requestData,
				KeysToRemove = dataToDelete,
				Permission = permission
			};
			PlayFabServerAPI.UpdateCharacterInternalData(request, result => {
				
				dataVersion.Value = Convert.ToInt32 (result.DataVersion);
				
				if (log) {
					UnityEngine.Debug.Log ("PVUELog - Updating Character Internal Data was successful (Server)!");
				}
				
				Finish ();
			},
			errorCall => {
				UnityEngine.Debug.Log ("PVUELog - There was an error Updating Character Internal Data (Server)! The error is: '" + errorCall.Error + "'!");
				
				error.Value = errorCall.Error.ToString ();
				
				Fsm.Event (errorEvent);
				
			});
		}
	}
}
