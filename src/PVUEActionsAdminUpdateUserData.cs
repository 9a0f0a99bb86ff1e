/*
 * Writes title-specific user data through the PlayFab admin API. OnEnter pairs Data_Keys with
 * Data_Values by index into a dictionary, copies KeysToRemove as strings, and sends both with
 * playfabID and Permission in a single request. On success the returned data version goes to
 * dataVersion and the action finishes. On failure the error text goes to error and errorEvent is
 * raised.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using System;
using System.Collections.Generic;
using UnityEngine;


namespace HutongGames.PlayMaker.Actions {

	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip("Creates and updates the title-specific custom data for the user which is readable and writable by the client.")]
	public class PVUEActionsAdminUpdateUserData : FsmStateAction {

		[ActionSection("Request Properties")]
		[RequiredField, Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
		public FsmString playfabID;
		/// <summary>
		/// Data_Keys and Data_Values are parallel arrays: element i of one pairs with element i of
		/// the other, so Data_Values needs at least as many elements as Data_Keys.
		/// </summary>
		[ArrayEditor(VariableType.String), Tooltip("User specific data for this title. Key of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character.")]
		public FsmArray Data_Keys;
		[ArrayEditor(VariableType.String), Tooltip("User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key.")]
		public FsmArray Data_Values;
		[ArrayEditor(VariableType.String), Tooltip("User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated.")]
		public FsmArray KeysToRemove;
		[Tooltip("Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set.")]
		public UserDataPermission Permission;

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
			
			// Only Data_Keys sets the loop count. With keys ["a","b"] and values ["1"], the loop
			// throws IndexOutOfRangeException at i = 1, and any values beyond the key count are
			// ignored. A repeated key, or a key element that is not a string (the cast turns it
			// into null), makes Dictionary.Add throw before any request is sent.
			for (int i = 0; i < Data_Keys.Values.Length; i++) {
				conformedData.Add((Data_Keys.Values[i] as string), (Data_Values.Values[i] as string));
			}

			// Each element is copied as a string. The list is a copy, so editing
			// the FSM array while the call is pending does not alter the request.
			List<string> finalKeysToRemove = new List<string> (Array.ConvertAll(KeysToRemove.Values, v => v as string));
			
			UpdateUserDataRequest Request = new UpdateUserDataRequest () {
				PlayFabId = playfabID.Value,
				Data = conformedData,
				KeysToRemove = finalKeysToRemove,
				Permission = Permission
			};
			
			PlayFabAdminAPI.UpdateUserData(Request, (result) => {

				// Convert.ToInt32 throws OverflowException inside the callback if the returned
				// version exceeds int.MaxValue.
				dataVersion.Value = Convert.ToInt32 (result.DataVersion);

				if (log) {
					Debug.Log ("PVUELog - Updating User Data was successful!");
				}

				Finish ();

			}, (errorCall) => {

				Debug.Log("PVUELog - There was an error Updating User Data! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);

			});
			
		}

	}

}
