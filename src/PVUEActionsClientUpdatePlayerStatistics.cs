/*
 * Sends new values for player statistics to PlayFab from a PlayMaker state. OnEnter casts each
 * element of the statistics array to its wrapper type, takes the PlayFab StatisticUpdate out of
 * each wrapper and sends them all in one request. Success has no output to write, so it only logs
 * (when enabled) and finishes. Failure stores the error text and sends errorEvent.
 */
#region // Using

using System.Collections.Generic;
using PlayFab;

#endregion

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ( "P-VUE (PlayFab Visual Unity Extensions) - Client" )]
	[Tooltip ( "Updates the values of the specified title-specific statistics for the user. By default, clients are not permitted to update statistics. Developers may override this setting in the Playfab Game Manager > Settings > API Features." )]
	public class PVUEActionsClientUpdatePlayerStatistics : FsmStateAction
	{
		#region // Vars

		#region // Request Properties

		/// <summary>
		/// Every element must be a wrapper of the listed type; OnEnter casts each one directly.
		/// </summary>
		[ActionSection ( "Request Properties" )]
		[RequiredField]
		[UIHint ( UIHint.Variable )]
		[ArrayEditor ( typeof ( WeltaLin.ClientModels.StatisticUpdate ) )]
		[Tooltip ( "Statistics to be updated with the provided values." )]
		public FsmArray statistics;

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
			// The array must hold this wrapper type. Any other element type makes the
			// element cast throw.
			WeltaLin.ClientModels.StatisticUpdate[] tempStatisticUpdate = System.Array.ConvertAll ( statistics.Values, value => (WeltaLin.ClientModels.StatisticUpdate) value );
			// Has the same length as the input, so the update at index i comes from wrapper i; an
			// empty statistics array sends an empty list.
			PlayFab.ClientModels.StatisticUpdate[] tempStatisticUpdate_PlayFab = new PlayFab.ClientModels.StatisticUpdate[tempStatisticUpdate.Length];
			
			for ( int i = 0; i < tempStatisticUpdate_PlayFab.Length; i++ )
			{
				tempStatisticUpdate_PlayFab[i] = new PlayFab.ClientModels.StatisticUpdate();
				// A null element in the input array makes this field read throw before the request
				// is sent.
				tempStatisticUpdate_PlayFab[i] = tempStatisticUpdate[i].statisticUpdate;
			}
			
			// The List constructor copies the array's elements into the request.
			PlayFab.ClientModels.UpdatePlayerStatisticsRequest request = new PlayFab.ClientModels.UpdatePlayerStatisticsRequest
			                                                             {
				                                                             Statistics = new List<PlayFab.ClientModels.StatisticUpdate>( tempStatisticUpdate_PlayFab )
			                                                             };
			
			PlayFabClientAPI.UpdatePlayerStatistics (request, result =>
			                                                 {
				                                                 if ( log )
				                                                 {
					                                                 UnityEngine.Debug.Log ( "PVUELog - Updating Player Statistics was successful (Client)!" );
				                                                 }
				
				                                                 // Finish is called without reading anything from the
				                                                 // result.
				                                                 Finish ();
			                                                 }, errorCall =>
			                                                    {
				                                                    UnityEngine.Debug.Log ( "PVUELog - There was an error Updating Player Statistics (Client)! The error is: '" +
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
