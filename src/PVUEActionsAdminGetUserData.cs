using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using WeltaLin;
using WeltaLin.AdminModels;
using UserDataRecord = WeltaLin.AdminModels.UserDataRecord;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Reads a player's client-writable title data; outputs change only when the server answers.
	/// </summary>
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip ("Retrieves the title-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsAdminGetUserData : FsmStateAction
	{
		[ActionSection ("Request Properties")]
		[RequiredField]
		[Tooltip ("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
		public FsmString playfabID;
		[Tooltip ("Specific keys to search for in the custom user data.")]
		[ArrayEditor (VariableType.String)]
		public FsmArray keys;
		[Tooltip ("The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this.")]
		public FsmInt ifChangedFromDataVersion;
		
		[ActionSection ("Response Properties")]
		[Tooltip ("PlayFab unique identifier of the user whose custom data is being returned. (Read Only)")]
		public FsmString thePlayfabID;
		[Tooltip ("Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)")]
		public FsmInt dataVersion;
		[Tooltip ("User specific data for this title. Key (String)nof Key-Value Pair.(Read Only)")]
		[ArrayEditor (VariableType.String)]
		public FsmArray Data_Keys;
		[Tooltip ("User specific data for this title. Value (UserDataRecord) of Key-Value Pair. (Read Only)")]
		[ArrayEditor (typeof(UserDataRecord))]
		[UIHint (UIHint.Variable)]
		public FsmArray Data_Values;
		
		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		public override void OnEnter ()
		{
			// keys holds strings; an empty array sends an empty key list, not null.
			List<string> keyList = new List<string> (System.Array.ConvertAll(keys.Values, v => v as string));			// Converting the Key staring array into a list
			// Throws on a negative version before any request is sent; the default 0 passes.
			GetUserDataRequest request = new GetUserDataRequest () {
				Keys = keyList,																// String keys for which to search for values. Max 10. (Optional)
				PlayFabId = playfabID.Value,												// Unique PlayFab assigned ID of the user about whom information is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.
				IfChangedFromDataVersion = System.Convert.ToUInt32 (ifChangedFromDataVersion.Value)		// The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this. (Optional)
			};
			PlayFabAdminAPI.GetUserData (request, result => {
				thePlayfabID.Value = result.PlayFabId;
				
				// Get the keys for the custom data
				List<string> data_key_List = new List<string> (result.Data.Keys);
				// Keys and Values of one dictionary enumerate in matching order, so Data_Keys[i]
				// names Data_Values[i].
				Data_Keys.Values = data_key_List.ToArray ();
				
				// Get the values for the custom data
				List<PlayFab.AdminModels.UserDataRecord> data_value_List = new List<PlayFab.AdminModels.UserDataRecord> (result.Data.Values);
				UserDataRecord[] userDataRecord = new UserDataRecord[data_value_List.Count];
				for (int i = 0; i < data_value_List.Count; i++) {
					// Wrapped in a new ScriptableObject so the Unity object array can hold the SDK
					// record; each success makes fresh instances.
					userDataRecord [i] = ScriptableObject.CreateInstance<UserDataRecord> ();
					userDataRecord [i].userDataRecord = data_value_List [i];
				}
				Data_Values.Values = userDataRecord;
				
				// Get the Data Version
				dataVersion.Value = System.Convert.ToInt32 (result.DataVersion);

				// The version conversion above is range-checked: above 2147483647 it throws,
				// skipping the log and Finish.
				if (log)
					Debug.Log ("PVUELog - Getting User Data was successful!");
				// Only the success path finishes; on error the state stays until errorEvent leads
				// elsewhere.
				Finish ();
			}, errorCall => {
				Debug.Log ("PVUELog - There was an error Getting User Data! The error is: '" + errorCall.Error + "'!");
				// Set before the event so the next state can read it.
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
