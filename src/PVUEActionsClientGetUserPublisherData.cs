/*
 * Fetches a user's publisher data from PlayFab and flattens it for a PlayMaker FSM. The request is
 * built the same way as for title user data, as a GetUserDataRequest, and sent through
 * GetUserPublisherData. On success each returned record is split into three parallel string arrays
 * (value, last-updated text and permission text) beside the key array, so one index across all
 * four arrays describes one entry. The data version is then written back and Finish is called.
 * Errors store the error text and send errorEvent.
 */
#region // Using

using System.Collections.Generic;
using PlayFab;

#endregion

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ( "P-VUE (PlayFab Visual Unity Extensions) - Client" )]
	[Tooltip ( "Retrieves the publisher-specific custom data for the user which is readable and writable by the client." )]
	public class PVUEActionsClientGetUserPublisherData : FsmStateAction
	{
		#region // Vars

		#region // Request Properties

		[ActionSection ( "Request Properties" )]
		[ArrayEditor ( VariableType.String )]
		[Tooltip ( "Specific keys to search for in the custom data. Leave null to get all keys." )]
		public FsmArray keys;

		[Tooltip ( "Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set." )]
		public FsmString playfabID;


		/// <summary>
		/// Must be zero or more, because Convert.ToUInt32 in OnEnter throws OverflowException for
		/// negative values before the request is sent.
		/// </summary>
		[Tooltip ( "The version that currently exists according to the caller. The call will return the data for all of the keys if the version in the system is greater than this." )]
		public FsmInt ifChangedFromDataVersion;

		#endregion

		#region // Response Properties

		/// <summary>
		/// Index i here matches index i in each of the three Data_Values_* arrays.
		/// </summary>
		[ActionSection ( "Response Properties" )]
		[ArrayEditor ( VariableType.String )]
		[Tooltip ( "User specific data for this title. Key of Key-Value Pair (Read Only)" )]
		public FsmArray Data_Keys;

		[ArrayEditor ( VariableType.String )]
		[Tooltip ( "User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key. (Read Only)" )]
		public FsmArray Data_Values_Value;

		/// <summary>
		/// Holds text, not dates; see the success callback for how it is formatted.
		/// </summary>
		[ArrayEditor ( VariableType.String )]
		[Tooltip ( "User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated. (Read Only)" )]
		public FsmArray Data_Values_LastUpdated;

		[ArrayEditor ( VariableType.String )]
		[Tooltip ( "User specific data for this title. Value of Key-Value Pair. Indicates whether this data can be read by all users (public) or only the user (private). (Read Only)" )]
		public FsmArray Data_Values_Permission;


		[Tooltip ( "Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data." )]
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
			List<string> tempKeys = null;

			// An empty keys array leaves tempKeys null, so no key filter is sent.
			if ( keys.Values.Length > 0 )
			{
				// A non-string entry becomes null through the as cast but keeps its slot, so the
				// list length matches the keys array.
				tempKeys = new List<string> ( System.Array.ConvertAll<object, string> ( keys.Values, v => v as string ) );
			}

			PlayFab.ClientModels.GetUserDataRequest request = new PlayFab.ClientModels.GetUserDataRequest
			                                                  {
					                                                  Keys = tempKeys,
					                                                  PlayFabId = playfabID.Value,
					                                                  IfChangedFromDataVersion = System.Convert.ToUInt32 ( ifChangedFromDataVersion.Value )
			                                                  };

			PlayFabClientAPI.GetUserPublisherData ( request, result =>
			                                                 {
				                                                 // Keys and Values of one dictionary enumerate in
				                                                 // matching order; this keeps the key array lined up
				                                                 // with the record list built below.
				                                                 List<string> tempData_Keys = new List<string> ( result.Data.Keys );
				                                                 Data_Keys.Values = tempData_Keys.ToArray ();

				                                                 List<PlayFab.ClientModels.UserDataRecord> tempData_Values = new List<PlayFab.ClientModels.UserDataRecord> ( result.Data.Values );

				                                                 // All three lists are filled in one loop, so they
				                                                 // keep the same length and order as tempData_Values;
				                                                 // e.g. two records give three lists of two strings
				                                                 // each.
				                                                 List<string> tempData_Value_Values = new List<string> ();
				                                                 List<string> tempData_Value_LastUpdated = new List<string> ();
				                                                 List<string> tempData_Value_Permission = new List<string> ();
				
				                                                 for ( int i = 0; i < tempData_Values.Count; i++ )
				                                                 {
					                                                 tempData_Value_Values.Add ( tempData_Values[i].Value );
					                                                 // LastUpdated is turned into text with its default
					                                                 // ToString, so the format follows the current
					                                                 // culture.
					                                                 tempData_Value_LastUpdated.Add ( tempData_Values[i].LastUpdated.ToString() );
					                                                 // Permission is stored as its ToString text rather
					                                                 // than as the enum value.
					                                                 tempData_Value_Permission.Add ( tempData_Values[i].Permission.ToString () );
				                                                 }
				
				                                                 // Each array is replaced as a whole, so no entries
				                                                 // remain from an earlier call that returned more
				                                                 // keys.
				                                                 Data_Values_Value.Values = tempData_Value_Values.ToArray ();
				                                                 Data_Values_LastUpdated.Values = tempData_Value_LastUpdated.ToArray ();
				                                                 Data_Values_Permission.Values = tempData_Value_Permission.ToArray ();

				                                                 // Convert.ToInt32 throws OverflowException if the
				                                                 // version is above Int32.MaxValue, and Finish is
				                                                 // then never reached.
				                                                 dataVersion.Value = System.Convert.ToInt32 ( result.DataVersion );

				                                                 if ( log )
				                                                 {
					                                                 UnityEngine.Debug.Log ( "PVUELog - Getting User Publisher Data was successful (Client)!" );
				                                                 }

				                                                 Finish ();
			                                                 }, errorCall =>
			                                                    {
				                                                    UnityEngine.Debug.Log ( "PVUELog - There was an error Getting User Publisher Data (Client)! The error is: '" +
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
