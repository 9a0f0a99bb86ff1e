/*
 * Turns parallel arrays of statistic names, values and optional versions into PlayFab
 * StatisticUpdate entries. Each entry is wrapped in a WeltaLin ScriptableObject, and the results
 * are written into the statistics FsmArray. The length of statisticNames sets how many entries are
 * made, and the other arrays are read at the same index.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System.Collections.Generic;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")] 	 
	[Tooltip("Sets the Request Properties of the Statistic Update.")]
	public class PVUEActionsClientSetStatisticUpdateProperties : FsmStateAction
	{
		/// <summary>
		/// Entries at the same index in statisticNames, values and versions together describe one
		/// update.
		/// </summary>
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique name of the statistic.")]
		public FsmString[] statisticNames;

		[RequiredField]
		[Tooltip("Statistic value for the player.")]
		public FsmInt[] values;
		
		[Tooltip("For updates to an existing statistic value for a player, the version of the statistic when it was loaded. Null when setting the statistic value for the first time.")]
		public FsmInt[] versions;
		
		[ActionSection("Response Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("Statistics to return.")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.StatisticUpdate), "", 0, 0, 65536)] 
		public FsmArray statistics;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
	
		public override void OnEnter() 
		{
			
			var myPscri = new List<PlayFab.ClientModels.StatisticUpdate>();
			for(var i = 0; i < statisticNames.Length; i++) {
				
				myPscri.Add(new PlayFab.ClientModels.StatisticUpdate() );
				myPscri[i].StatisticName = statisticNames[i].Value;
				// With no versions array, or one shorter than the names, Version is left null; for
				// example, two names and one version give the second entry no version. Present
				// values are converted from int to uint.
				myPscri[i].Version = (versions != null && i < versions.Length) ? (uint?)System.Convert.ToUInt32(versions[i].Value) : null;
				myPscri[i].Value = values[i].Value;
				
			}
			
			// A second pass wraps each PlayFab entry in its own ScriptableObject, so the array
			// matches the element type declared for the FsmArray.
			var PSCRI = new WeltaLin.ClientModels.StatisticUpdate[myPscri.Count];
			for(var i = 0; i < myPscri.Count; i++) {
				PSCRI[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.StatisticUpdate>();
				PSCRI[i].statisticUpdate = myPscri[i];
			}
			
			// Replaces the array's whole contents instead of appending to them.
			statistics.Values = PSCRI;
	
			Finish();
		}
	}
}
