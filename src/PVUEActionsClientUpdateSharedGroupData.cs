/*
 * Writes, deletes and sets access on keys of a PlayFab shared group's data in one request. OnEnter
 * pairs Data_Keys with Data_Values into a dictionary, copies keysToRemove into a list, converts
 * the permission enum and sends all of it with shareGroupID. Success optionally logs and finishes.
 * Failure always logs, stores the error text and sends errorEvent without finishing.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System.Collections.Generic;

using PlayFab;
using PlayFab.ClientModels;
using WeltaLin.ClientModels;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Adds, updates, and removes data keys for a shared group object. If the permission is set to Public, all fields updated or added in this call will be readable by users not in the group. By default, data permissions are set to Private. Regardless of the permission setting, only members of the group can update the data.")]
	public class PVUEActionsClientUpdateSharedGroupData : FsmStateAction{
		
		#region Request Properties

		[ActionSection ( "Request Properties" )] 
		[RequiredField]
		[Tooltip("Unique identifier for the shared group.")]
		public FsmString shareGroupID;
		
		[ArrayEditor( VariableType.String)]
		[Tooltip("Key-value pairs to be written to the custom data. Key (String) in Key-Value pair.")]
		public FsmArray Data_Keys;
		
		[ArrayEditor( VariableType.String)]
		[Tooltip("Key-value pairs to be written to the custom data. Value (String) in Key-Value pair.")]
		public FsmArray Data_Values;
		
		[ArrayEditor( VariableType.String)]
		[Tooltip("Optional list of Data-keys to remove from UserData. Some SDKs cannot insert null-values into Data due to language constraints. Use this to delete the keys directly.")]
		public FsmArray keysToRemove;
		
		[ObjectType(typeof( PlayFab.ClientModels.UserDataPermission ))]
		[Tooltip("Permission to be applied to all user data keys in this request.")]
		public FsmEnum permission;
		
		#endregion
		
		#region Miscellaneous Properties

		[ActionSection ( "Miscellaneous Properties" )]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		#endregion
		
		public override void OnEnter()
		{
			Dictionary<string, string> data = new Dictionary<string, string>();
			// Data_Keys drives the loop, so Data_Values needs at least as many entries or the
			// indexing throws, and any extra values are ignored. Example: keys [a, b] with values
			// [1, 2, 3] send a=1 and b=2.
			for( int index = 0; index < Data_Keys.Values.Length; index++ )
			{
				// Dictionary.Add throws ArgumentException on a repeated key and
				// ArgumentNullException on a null key, such as a non-string element turned into
				// null by the as-cast.
				data.Add( Data_Keys.Values[ index ] as string, Data_Values.Values[ index ] as string );
			}
		
			List<string> keys = new List<string>();
			// An empty keysToRemove sends an empty list, not null.
			for( int index = 0; index < keysToRemove.Values.Length; index++ )
			{
				keys.Add( keysToRemove.Values[ index ] as string );
			}

			// Parsing the enum's name against its own runtime type and then casting turns the
			// stored value into UserDataPermission. The cast needs permission to hold that enum
			// type, which the ObjectType attribute sets up in the editor.
			PlayFab.ClientModels.UserDataPermission dataPermission = (PlayFab.ClientModels.UserDataPermission)System.Enum.Parse(permission.Value.GetType(), permission.Value.ToString());
			
			UpdateSharedGroupDataRequest request = new UpdateSharedGroupDataRequest{ SharedGroupId = shareGroupID.Value, 
																					 Data = data,
																					 KeysToRemove = keys,
																					 Permission = dataPermission };

			PlayFabClientAPI.UpdateSharedGroupData(request, (result) => 
				{
					if( log == true )	Debug.Log("PVUELog - Updating Shared Group Data was successful (Client)!");
					Finish();
				},
				(errorCall) =>
				{
					Debug.Log("PVUELog - There was an error Updating Shared Group Data (Client)! The error is: '" + errorCall.Error + "'!");
					
					error.Value = errorCall.Error.ToString();
					
					Fsm.Event(errorEvent);
				});
		}
	}
}
