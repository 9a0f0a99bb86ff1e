/*
 * Writes and deletes keys of a PlayFab shared group from a PlayMaker state. OnEnter pairs
 * Data_Keys with Data_Values by index into a dictionary and collects keysToRemove into a list. It
 * sends both with the chosen permission in one request. Success finishes the action, and an error
 * stores its text and fires errorEvent instead.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip ("Adds, updates, and removes data keys for a shared group object. If the permission is set to Public, all fields updated or added in this call will be readable by users not in the group. By default, data permissions are set to Private. Regardless of the permission setting, only members of the group can update the data.")]
	public class PVUEActionsServerUpdateSharedGroupData : FsmStateAction
	{
		[ActionSection ("Request Properties")]
		[RequiredField]
		[Tooltip ("Unique identifier for the shared group.")]
		public FsmString shareGroupID;

		[Tooltip ("Key-value pairs to be written to the custom data. Key (String) in Key-Value pair.")]
		[ArrayEditor (VariableType.String, "", 0, 0, 65536)] 
        public FsmArray Data_Keys;

		[Tooltip ("Key-value pairs to be written to the custom data. Value (String) in Key-Value pair.")]
		[ArrayEditor (VariableType.String, "", 0, 0, 65536)] 
        public FsmArray Data_Values;

		[Tooltip ("Optional list of Data-keys to remove from UserData. Some SDKs cannot insert null-values into Data due to language constraints. Use this to delete the keys directly.")]
		[ArrayEditor (VariableType.String, "", 0, 0, 65536)] 
        public FsmArray keysToRemove;

		[Tooltip ("Permission to be applied to all user data keys in this request.")]
		public UserDataPermission permission;
		
		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter ()
		{
			// Pairing is by index and driven by Data_Keys, so Data_Values needs at least as many
			// elements and any extras are ignored: keys [hp, lvl] with values [10, 3, x] give
			// {hp:10, lvl:3}.
			Dictionary<string, string> tempData = new Dictionary<string, string> ();
            for (int i = 0; i < Data_Keys.Values.Length; i++)
            {
                // Dictionary.Add throws on a repeated or null key, for example keys [hp, hp],
                // before any request is sent.
                tempData.Add(Data_Keys.Values[i] as string, Data_Values.Values[i] as string);
            }

            // An empty keysToRemove array still sends an empty list rather than null.
            List<string> tempRemoval = new List<string>();
            for (int i = 0; i < keysToRemove.Values.Length; i++)
            {
                tempRemoval.Add(keysToRemove.Values[i] as string);
            }

            UpdateSharedGroupDataRequest newRequest = new UpdateSharedGroupDataRequest
            {
                SharedGroupId = shareGroupID.Value,
                Data = tempData,
                KeysToRemove = tempRemoval,
                Permission = permission,
            };
            PlayFabServerAPI.UpdateSharedGroupData(newRequest,
                result => {
				if (log)
					Debug.Log ("PVUELog - Updating Shared Group Data was successful! (Server)");
				Finish();
			}, errorCall => {
				Debug.Log ("PVUELog - There was an error Updating Shared Group Data (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
    }
}
