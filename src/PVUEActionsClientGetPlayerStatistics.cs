/*
 * Reads player statistics from PlayFab for a PlayMaker FSM and chooses between two request shapes.
 * If the statisticNames array is empty and statisticNameVersions is present, the wrapped
 * name/version entries are unwrapped into PlayFab objects and sent as StatisticNameVersions.
 * Otherwise the names are sent as StatisticNames. Both branches handle the reply the same way:
 * each returned statistic is wrapped in a new ScriptableObject, the statistics array is replaced,
 * and Finish is called. Errors set the error text and fire errorEvent.
 */
#region // Using

using System.Collections.Generic;
using PlayFab;

#endregion

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ( "P-VUE (PlayFab Visual Unity Extensions) - Client" )]
	[Tooltip ( "Retrieves the indicated statistics (current version and values for all statistics, if none are specified), for the local player." )]
	public class PVUEActionsClientGetPlayerStatistics : FsmStateAction
	{
		#region // Vars

		#region // Request Properties

		/// <summary>
		/// Takes priority: any entry here makes OnEnter ignore statisticNameVersions.
		/// </summary>
		[ActionSection ( "Request Properties" )]
		[ArrayEditor ( VariableType.String )]
		[Tooltip ( "Statistics to return (current version will be returned for each)." )]
		public FsmArray statisticNames;
		
		/// <summary>
		/// Consulted only when statisticNames holds no entries.
		/// </summary>
		[UIHint ( UIHint.Variable )]
		[ArrayEditor ( typeof ( WeltaLin.ClientModels.StatisticNameVersion ) )]
		[Tooltip ( "Statistics to return, if StatisticNames is not set (only statistics which have a version matching that provided will be returned)." )]
		public FsmArray statisticNameVersions;
		#endregion

		#region // Response Properties
		
		[ActionSection ( "Response Properties" )]
		[UIHint ( UIHint.Variable )]
		[ArrayEditor ( typeof ( WeltaLin.ClientModels.StatisticValue ) )]
		[Tooltip ( "User statistics for the requested user. (Read Only)" )]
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
			// Branch choice, e.g. statisticNames {} with two name/version entries sends those two
			// entries, while statisticNames {"kills"} sends just that name whatever the versions
			// array holds. statisticNames.Values must not be null when this runs.
			if ( statisticNames.Values.Length == 0 && statisticNameVersions != null )
			{
				// Each element of the FsmArray is cast to the wrapper type. An element of any
				// other type becomes null.
				WeltaLin.ClientModels.StatisticNameVersion[] tempStatisticNameVersions = new WeltaLin.ClientModels.StatisticNameVersion[statisticNameVersions.Values.Length];
				
				for ( int i = 0; i < tempStatisticNameVersions.Length; i++ )
				{
					tempStatisticNameVersions[i] = statisticNameVersions.Values[i] as WeltaLin.ClientModels.StatisticNameVersion;
				}
				
				// This second pass unwraps each wrapper into the PlayFab model type the request
				// expects, keeping the same index order as the input array.
				PlayFab.ClientModels.StatisticNameVersion[] tempStatisticNameVersions_PlayFab = new PlayFab.ClientModels.StatisticNameVersion[tempStatisticNameVersions.Length];
				
				for ( int i = 0; i < tempStatisticNameVersions_PlayFab.Length; i++ )
				{
					tempStatisticNameVersions_PlayFab[i] = new PlayFab.ClientModels.StatisticNameVersion ();
					// An element that failed the cast above is null at this point, so reading its
					// field throws before any request is made.
					tempStatisticNameVersions_PlayFab[i] = tempStatisticNameVersions[i].statisticNameVersion;
				}
				
				// The List constructor copies the array's elements, so the request does not depend
				// on the temporary array afterwards.
				PlayFab.ClientModels.GetPlayerStatisticsRequest request = new PlayFab.ClientModels.GetPlayerStatisticsRequest ()
				                                                          {
					                                                          StatisticNameVersions = new List<PlayFab.ClientModels.StatisticNameVersion> ( tempStatisticNameVersions_PlayFab )
				                                                          };
				
				PlayFabClientAPI.GetPlayerStatistics ( request, result =>
				                                                {
					                                                // This result handling is repeated in the else
					                                                // branch, so any change to how statistics are
					                                                // wrapped has to be made in both callbacks.
					                                                WeltaLin.ClientModels.StatisticValue[] tempStatistics = new WeltaLin.ClientModels.StatisticValue[result.Statistics.Count];
					
					                                                for ( int i = 0; i < result.Statistics.Count; i++ )
					                                                {
						                                                tempStatistics[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ClientModels.StatisticValue> ();
						                                                tempStatistics[i].statisticValue = result.Statistics[i];
					                                                }
					
					                                                // The whole array is replaced; an empty reply leaves
					                                                // statistics as an empty array.
					                                                statistics.Values = tempStatistics;
					
					                                                if ( log )
					                                                {
						                                                UnityEngine.Debug.Log ( "PVUELog - Getting Player Statistics was successful (Client)!" );
					                                                }
					
					                                                // Finish is reached only after statistics holds the
					                                                // new wrappers.
					                                                Finish ();
				                                                }, errorCall =>
				                                                   {
					                                                UnityEngine.Debug.Log ( "PVUELog - There was an error Getting Player Statistics (Client)! The error is: '" +
					                                                                        errorCall.Error + "'!" );
					                                                error.Value = errorCall.Error.ToString ();
					                                                // The action does not finish on this path; leaving
					                                                // depends on errorEvent's transition.
					                                                Fsm.Event ( errorEvent );
				                                                } );
			}
			else
			{
				// Reached when statisticNames has entries, and also when it is empty while
				// statisticNameVersions is null; in that second case an empty StatisticNames list
				// is sent.
				List<string> tempStatisticNames = new List<string> ();
				
				for ( int i = 0; i < statisticNames.Values.Length; i++ )
				{
					// A non-string entry becomes null through the as cast and is still added, so
					// the list length always matches the input array.
					tempStatisticNames.Add ( statisticNames.Values[i] as string );
				}
				
				PlayFab.ClientModels.GetPlayerStatisticsRequest request = new PlayFab.ClientModels.GetPlayerStatisticsRequest
																   {
																		   StatisticNames = tempStatisticNames
																   };
				
				PlayFabClientAPI.GetPlayerStatistics ( request, result =>
				                                                {
					                                                WeltaLin.ClientModels.StatisticValue[] tempStatistics = new WeltaLin.ClientModels.StatisticValue[result.Statistics.Count];
					
					                                                for ( int i = 0; i < result.Statistics.Count; i++ )
					                                                {
						                                                tempStatistics[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ClientModels.StatisticValue> ();
						                                                tempStatistics[i].statisticValue = result.Statistics[i];
					                                                }
					
					                                                statistics.Values = tempStatistics;
					
					                                                if ( log )
					                                                {
						                                                UnityEngine.Debug.Log ( "PVUELog - Getting Player Statistics was successful (Client)!" );
					                                                }
					
					                                                Finish ();
				                                                }, errorCall =>
				                                                   {
					                                                UnityEngine.Debug.Log ( "PVUELog - There was an error Getting Player Statistics (Client)! The error is: '" +
					                                                                        errorCall.Error + "'!" );
					                                                error.Value = errorCall.Error.ToString ();
					                                                Fsm.Event ( errorEvent );
				                                                } );
			}
		}
		
		#endregion

		#endregion
	}
}
