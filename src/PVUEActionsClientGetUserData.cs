/*
 * Fetches a user's client-writable title data from PlayFab into a PlayMaker FSM. OnEnter turns the
 * keys array into an optional key list, converts the data version to an unsigned value and sends
 * the request. On success the reply dictionary is split into two index-aligned arrays, with the
 * keys kept as strings and the records wrapped in new ScriptableObjects. The data version is then
 * written back and Finish is called. On error the error text is stored and errorEvent is sent.
 */
#region // Using

using System.Collections.Generic;
using PlayFab;

#endregion

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ( "P-VUE (PlayFab Visual Unity Extensions) - Client" )]
	[Tooltip ( "Retrieves the title-specific custom data for the user which is readable and writable by the client." )]
	public class PVUEActionsClientGetUserData : FsmStateAction
	{
		#region // Vars

		#region // Request Properties

		[ActionSection ( "Request Properties" )]
		[ArrayEditor ( VariableType.String )]
		[Tooltip ( "Specific keys to search for in the custom data. Leave null to get all keys." )]
		public FsmArray keys;

		/// <summary>
		/// Put into the request unchanged, with no check for an empty value.
		/// </summary>
		[Tooltip ( "Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set." )]
		public FsmString playfabID;


		/// <summary>
		/// Must be zero or more, because OnEnter converts it with Convert.ToUInt32, which throws
		/// OverflowException for negative values before any request is sent.
		/// </summary>
		[Tooltip ( "The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this." )]
		public FsmInt ifChangedFromDataVersion;

		#endregion

		#region // Response Properties

		/// <summary>
		/// Data_Keys[i] belongs with Data_Values[i]; the success callback keeps that pairing.
		/// </summary>
		[ActionSection ( "Response Properties" )]
		[ArrayEditor ( VariableType.String )]
		[Tooltip ( "User specific data for this title. Key (String)nof Key-Value Pair.(Read Only)" )]
		public FsmArray Data_Keys;

		[ArrayEditor ( typeof ( WeltaLin.ClientModels.UserDataRecord ) )]
		[Tooltip ( "User specific data for this title. Value (UserDataRecord) of Key-Value Pair. (Read Only)" )]
		public FsmArray Data_Values;


		[Tooltip ( "Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data.. (Read Only)" )]
		public FsmInt dataVersion;

		#endregion

		#region // Miscellaneous Properties

		[ActionSection ( "Miscellaneous Properties" )]
		[Tooltip ( "Gets the error string fired." )]
		public FsmString error;

		[Tooltip ( "Turn on the provide the debug info." )]
		public bool log;

		[Tooltip ( "Fire this event when a Login error is received." )]
		public FsmEvent errorEvent;

		#endregion

		#endregion

		#region // Methods

		#region // OnEnter

		public override void OnEnter ()
		{
			// Stays null unless keys has entries, so an empty keys array sends no key filter at
			// all; e.g. keys {"gold","level"} becomes a two-item list.
			List<string> tempKeys = null;

			if ( keys.Values.Length > 0 )
			{
				// Each stored value is copied as a string.
				tempKeys = new List<string> ( System.Array.ConvertAll(keys.Values, v => v as string) );
			}

			PlayFab.ClientModels.GetUserDataRequest request = new PlayFab.ClientModels.GetUserDataRequest
																 {
																		 Keys = tempKeys,
																		 PlayFabId = playfabID.Value,
																		 IfChangedFromDataVersion = System.Convert.ToUInt32 ( ifChangedFromDataVersion.Value )
																 };

			PlayFabClientAPI.GetUserData ( request, result =>
			                                        {
				                                        // A dictionary enumerates its Keys and Values in
				                                        // matching order, which keeps Data_Keys and
				                                        // Data_Values aligned by index.
				                                        List<string> tempData_Keys = new List<string> ( result.Data.Keys );
				                                        Data_Keys.Values = tempData_Keys.ToArray ();

				                                        List<PlayFab.ClientModels.UserDataRecord> tempData_Values = new List<PlayFab.ClientModels.UserDataRecord> ( result.Data.Values );

				                                        WeltaLin.ClientModels.UserDataRecord[] temp_Data_Values = new WeltaLin.ClientModels.UserDataRecord[tempData_Values.Count];

				                                        for ( int i = 0; i < tempData_Values.Count; i++ )
				                                        {
					                                        // A new wrapper is created for every record on every
					                                        // success; wrappers from earlier calls are dropped
					                                        // when the array is replaced.
					                                        temp_Data_Values[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ClientModels.UserDataRecord> ();
					                                        temp_Data_Values[i].userDataRecord = tempData_Values[i];
				                                        }

				                                        Data_Values.Values = temp_Data_Values;

				                                        // Convert.ToInt32 throws OverflowException if the
				                                        // returned version is above Int32.MaxValue
				                                        // (2,147,483,647), and in that case Finish is never
				                                        // reached.
				                                        dataVersion.Value = System.Convert.ToInt32 ( result.DataVersion );

				                                        if ( log )
				                                        {
					                                        UnityEngine.Debug.Log ( "PVUELog - Getting User Data was successful (Client)!" );
				                                        }

				                                        Finish ();
			                                        }, errorCall =>
			                                           {
				                                           UnityEngine.Debug.Log ( "PVUELog - There was an error Getting User Data (Client)! The error is: '" +
				                                                                   errorCall.Error + "'!" );

				                                           error.Value = errorCall.Error.ToString ();
				                                           // The action does not finish on this path; leaving
				                                           // depends on errorEvent's transition.
				                                           Fsm.Event ( errorEvent );
			                                           } );
		}

		#endregion

		#endregion
	}
}
