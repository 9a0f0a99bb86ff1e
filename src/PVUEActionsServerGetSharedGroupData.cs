/*
 * Reads a PlayFab shared group's data, and optionally its member list, from a PlayMaker state.
 * OnEnter copies the key filter into a list and sends the request. On success the result
 * dictionary is split into a key array and a parallel array of ScriptableObject wrappers, one
 * around each data record. The members are then copied out and the action finishes. On error the
 * message lands in error and errorEvent fires without finishing.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip ("Retrieves data stored in a shared group object, as well as the list of members in the group. Non-members of the group may use this to retrieve group data, including membership, but they will not receive data for keys marked as private.")]
	public class PVUEActionsServerGetSharedGroupData : FsmStateAction
	{
		[ActionSection ("Request Properties")]
		[RequiredField]
		[Tooltip ("Unique identifier for the shared group.")]
		public FsmString shareGroupID;

		[Tooltip ("Specific keys to retrieve from the shared group (if not specified, all keys will be returned, while an empty array indicates that no keys should be returned).")]
		[ArrayEditor (VariableType.String, "", 0, 0, 65536)] 
		public FsmArray keys;

		[Tooltip ("If true, return the list of all members of the shared group.")]
		public FsmBool getMembers;

		[ActionSection ("Response Properties")]
		[Tooltip ("Data for the requested keys. Key (String) in Key-Value pair.")]
		[ArrayEditor (VariableType.String, "", 0, 0, 65536)] 
		public FsmArray Data_Keys;

		[Tooltip ("Data for the requested keys. Value (Object) in Key-Value pair.")]
		[UIHint (UIHint.Variable)]
		[ArrayEditor (typeof(WeltaLin.ServerModels.SharedGroupDataRecord), "", 0, 0, 65536)] 
		public FsmArray Data_Values;

		[Tooltip ("List of PlayFabId identifiers for the members of this group, if requested.")]
		[ArrayEditor (VariableType.String, "", 0, 0, 65536)] 
		public FsmArray members;

		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter ()
		{
			// The list is always created, so an empty keys array sends an empty list rather than
			// null, unlike the title and publisher data actions. Elements that are not strings are
			// added as null.
			List<string> tempKeys = new List<string> ();
			for (int i = 0; i < keys.Values.Length; i++) {
				tempKeys.Add (keys.Values [i] as string);
			}

			GetSharedGroupDataRequest newRequest = new GetSharedGroupDataRequest
            {
                SharedGroupId = shareGroupID.Value,
                Keys = tempKeys,
                GetMembers = getMembers.Value
			};
			PlayFabServerAPI.GetSharedGroupData (newRequest,
                result => {

                // Both lists come from the same Dictionary, whose Keys and Values enumerate in the
                // same order, so Data_Keys[i] names the record wrapped at Data_Values[i].
                List<string> tempData_Keys = new List<string>(result.Data.Keys);
                List<PlayFab.ServerModels.SharedGroupDataRecord> tempData_Values = new List<PlayFab.ServerModels.SharedGroupDataRecord>(result.Data.Values);

                Data_Keys.Values = tempData_Keys.ToArray();

                // Each record gets a fresh wrapper created with ScriptableObject.CreateInstance,
                // and the array is sized to the record count.
                WeltaLin.ServerModels.SharedGroupDataRecord[] tempData = new WeltaLin.ServerModels.SharedGroupDataRecord[tempData_Values.Count];
                for (int i = 0; i < tempData_Values.Count; i++)
                {
                    tempData[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.SharedGroupDataRecord>();
                    tempData[i].sharedGroupDataRecord = tempData_Values[i];
                }
                Data_Values.Values = tempData;
                // A null Members list becomes an empty array, so members is replaced on every
                // success.
                members.Values = result.Members != null ? result.Members.ToArray() : new string[0];

				if (log)
					Debug.Log ("PVUELog - Getting Shared Group Data was successful (Server)!");
				Finish();
			}, errorCall => {
				Debug.Log ("PVUELog - There was an error Getting Shared Group Data (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
    }
}
