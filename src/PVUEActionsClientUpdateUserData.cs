/*
 * Writes and removes title-specific user data in PlayFab from a PlayMaker state. OnEnter pairs the
 * Data_Keys and Data_Values arrays by index into a dictionary, converts keysToRemove into a list,
 * and sends both with the chosen permission in one request. On success the returned data version
 * is written back and Finish is called. On error the error text is stored and errorEvent is sent.
 */
#region // Using

using System.Collections.Generic;
using PlayFab;

#endregion

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ( "P-VUE (PlayFab Visual Unity Extensions) - Client" )]
	[Tooltip ( "Creates and updates the title-specific custom data for the user which is readable and writable by the client." )]
	public class PVUEActionsClientUpdateUserData : FsmStateAction
	{
		#region // Vars

		#region // Request Properties

		/// <summary>
		/// Paired by index with Data_Values, e.g. keys {"gold","level"} with values {"10","3"}
		/// sends gold=10 and level=3.
		/// </summary>
		[ActionSection ( "Request Properties" )]
		[ArrayEditor ( VariableType.String )]
		[Tooltip ( "User specific data for this title. Key of Key-Value Pair. Note that keys are trimmed of whitespace, are limited in size, and may not begin with a '!' character." )]
		public FsmArray Data_Keys;

		/// <summary>
		/// Must have at least as many entries as Data_Keys; values beyond the key count are
		/// ignored.
		/// </summary>
		[ArrayEditor ( VariableType.String )]
		[Tooltip ( "User specific data for this title. Value of Key-Value Pair. Data stored for the specified user data key." )]
		public FsmArray Data_Values;

		[ArrayEditor ( VariableType.String )]
		[Tooltip ( "User specific data for this title. Value of Key-Value Pair. Timestamp for when this data was last updated." )]
		public FsmArray keysToRemove;

		
		/// <summary>
		/// This is a plain enum field rather than an FSM variable, so its value comes from the
		/// action's own settings.
		/// </summary>
		[Tooltip ( "Permission to be applied to all user data keys written in this request. Defaults to 'private' if not set." )]
		public PlayFab.ClientModels.UserDataPermission permission;

		#endregion

		#region // Response Properties

		[ActionSection ( "Response Properties" )]
		[Tooltip ( "Indicates the current version of the data that has been set. This is incremented with every set call for that type of data (read-only, internal, etc). This version can be provided in Get calls to find updated data. (Read Only)" )]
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
			// Dictionary.Add throws ArgumentException on a repeated key and ArgumentNullException
			// on a null key, so the keys must be unique, non-null strings.
			Dictionary<string, string> tempData = new Dictionary<string, string> ();
			
			for ( int i = 0; i < Data_Keys.Values.Length; i++ )
			{
				// If Data_Values is shorter than Data_Keys, indexing it throws
				// IndexOutOfRangeException here, before any request is made.
				tempData.Add ( Data_Keys.Values[i] as string, Data_Values.Values[i] as string );
			}

			// Each stored value is converted to a string; non-string entries become null.
			List<string> tempKeysToRemove = new List<string> ( System.Array.ConvertAll ( keysToRemove.Values, v => v as string ) );

			PlayFab.ClientModels.UpdateUserDataRequest request = new PlayFab.ClientModels.UpdateUserDataRequest
			                                                     {
					                                                     Data = tempData,
					                                                     KeysToRemove = tempKeysToRemove,
					                                                     Permission = permission
			                                                     };

			PlayFabClientAPI.UpdateUserData ( request, result =>
			                                           {
				                                           // Convert.ToInt32 throws OverflowException if the
				                                           // returned version is above Int32.MaxValue, and
				                                           // Finish is then never reached.
				                                           dataVersion.Value = System.Convert.ToInt32 ( result.DataVersion );

				                                           if ( log )
				                                           {
					                                           UnityEngine.Debug.Log ( "PVUELog - Updating User Data was successful (Client)!" );
				                                           }
				                                           
				                                           Finish ();
			                                           }, errorCall =>
			                                              {
				                                              UnityEngine.Debug.Log ( "PVUELog - There was an error Updating User Data (Client)! The error is: '" +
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
