/*
 * Writes and removes character data through the server's UpdateCharacterReadOnlyData call. OnEnter
 * zips Data_Keys with Data_Values by position into a dictionary and converts keysToRemove to a
 * list of strings. It sends both in an UpdateCharacterDataRequest with the IDs and the permission
 * that Reset defaults to Private. When the server answers, the success callback records the data
 * version and finishes, while the error callback logs, saves the error code text and fires
 * errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using System;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Creates and updates the title-specific custom data for the user's character which is readable and writable by the client.")]
	public class PVUEActionsServerUpdateCharacterReadOnlyData : FsmStateAction {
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
		/// <summary>
		/// The permission applies to every key written here, and the removals in KeysToRemove
		/// travel in the same request.
		/// </summary>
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

		public PVUEActionsServerUpdateCharacterReadOnlyData () {
		}
		
		public override void OnEnter()
		{
			// Key i is paired with value i: for keys [gold] and values [500] the request carries
			// gold→500. A Data_Values array shorter than Data_Keys, a repeated key, or a
			// non-string key (null after as) throws here, before the request exists.
			Dictionary<string, string> requestData = new Dictionary<string, string> ();
			
			for (int i = 0; i < Data_Keys.Values.Length; i++) {
				requestData.Add (Data_Keys.Values [i] as string, Data_Values.Values [i] as string);
			}
			
			// An empty keysToRemove gives an empty list, not null, and non-string entries become
			// null items.
			List<string> dataToDelete = new List<string> (Array.ConvertAll (keysToRemove.Values, v => v as string));

			
			
			var request = new UpdateCharacterDataRequest {
				PlayFabId = playfabID.Value,
				CharacterId = characterID.Value,
				Data = requestData,
				KeysToRemove = dataToDelete,
				Permission = permission
			};
			PlayFabServerAPI.UpdateCharacterReadOnlyData(request, result => {
				
				// Convert.ToInt32 raises OverflowException for a version above Int32.MaxValue, and
				// that exception occurs in the callback before Finish.
				dataVersion.Value = Convert.ToInt32 (result.DataVersion);
				
				if (log) {
					UnityEngine.Debug.Log ("PVUELog - Updating Character Read Only Data was successful (Server)!");
				}
				
				Finish ();
			},
			errorCall => {
				UnityEngine.Debug.Log ("PVUELog - There was an error Updating Character Read Only Data (Server)! The error is: '" + errorCall.Error + "'!");
				
				error.Value = errorCall.Error.ToString ();
				
				Fsm.Event (errorEvent);
				
			});
		}
	}
}
