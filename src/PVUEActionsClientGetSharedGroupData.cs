/*
 * Reads a shared group's key/value data, and optionally its member list, for the signed-in player.
 * OnEnter converts the FSM key array into the list the request needs and sends it. The success
 * callback splits the returned dictionary into a key array and an array of ScriptableObject
 * wrappers around each data record, kept parallel by index. It then fills the member array and
 * calls Finish. Failure stores the error code, fires errorEvent and does not finish.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using System.Collections.Generic;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{	
	// Retrieves data stored in a shared group object, as well as the list of members in the group. Non-members of the
	// group may use this to retrieve group data, including membership, but they will not receive data for keys marked
	// as private.
	
	// Implements: https://api.playfab.com/Documentation/Client/method/GetSharedGroupData
	
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Retrieves data stored in a shared group object, as well as the list of members in the group. Non-members of the group may use this to retrieve group data, including membership, but they will not receive data for keys marked as private.")]

	public class PVUEActionsClientGetSharedGroupData : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("Unique identifier for the shared group.")]
		public FsmString shareGroupID;
		
		[Tooltip("Specific keys to retrieve from the shared group (if not specified, all keys will be returned, while an empty array indicates that no keys should be returned).")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray keys;
		
		[Tooltip("If true, return the list of all members of the shared group.")]
		public FsmBool getMembers;

		[ActionSection("Response Properties")]

		[Tooltip("Data for the requested keys. Key (String) in Key-Value pair.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray Data_Keys;
		
		[Tooltip("Data for the requested keys. Value (Object) in Key-Value pair.")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.SharedGroupDataRecord), "", 0, 0, 65536)]
		public FsmArray Data_Values;

		[Tooltip("List of PlayFabId identifiers for the members of this group, if requested.")]
		[ArrayEditor(VariableType.String, "", 0, 0, 65536)]
		public FsmArray members;
		
		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		
		public override void OnEnter()
		{
			List<string> myKeys = new List<string>();

			// Copies elements in order; `as string` leaves null for any non-string element.
			for (int i = 0; i < keys.Values.Length; i++)
			{
				myKeys.Add(keys.Values[i] as string);
			}

			// Create request object (Some info as comments only, avaliable ones are in the request)
			GetSharedGroupDataRequest request = new GetSharedGroupDataRequest();	
			request.SharedGroupId = shareGroupID.Value;
			request.Keys = myKeys;
			request.GetMembers = getMembers.Value;

			PlayFabClientAPI.GetSharedGroupData(request, new System.Action <GetSharedGroupDataResult>(
				(result) => 
				{       
					// Handle request results (Some info as comments only, avaliable ones are in the request)
					List<string> dataKeys = new List<string>(result.Data.Keys);

					List<PlayFab.ClientModels.SharedGroupDataRecord> myValues = new List<PlayFab.ClientModels.SharedGroupDataRecord>(result.Data.Values);			
					
					Data_Keys.Values = dataKeys.ToArray();
					
					// One new wrapper per record on each call; an empty reply gives empty arrays
					// and replaces earlier results.
					WeltaLin.ClientModels.SharedGroupDataRecord [] records = new WeltaLin.ClientModels.SharedGroupDataRecord [myValues.Count];
					
					for (int i = 0; i < myValues.Count; i++)
					{
						records [i] = ScriptableObject.CreateInstance <WeltaLin.ClientModels.SharedGroupDataRecord>();
						
						records [i].sharedGroupDataRecord = myValues [i];
					}
					
					Data_Values.Values = records;

					// Copies the member IDs into a new array, in the order the reply lists them.
					members.Values = result.Members != null ? result.Members.ToArray() : new string[0];

					if (log)
					{
						Debug.Log("PVUELog - Getting Shared Group Data was successful (Client)!");
					}
					
					Finish ();
				}), new System.Action<PlayFabError>(
					(errorCall) => 
					{
						Debug.Log("PVUELog - There was an error Getting Shared Group Data (Client)! The error is: '" + errorCall.Error + "'!");

						// The code name is stored before errorEvent fires, so the state the event
						// leads to can read it on entry.
						error.Value = errorCall.Error.ToString();

						Fsm.Event(errorEvent);
					}));
		}
	}
}
