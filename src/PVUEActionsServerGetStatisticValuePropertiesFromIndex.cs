using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using System;

namespace HutongGames.PlayMaker.Actions
{
	#if PLAYFAB_PLAYMAKER
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	#else
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions)")]
	#endif
	
	[Tooltip("Retrieves the Statistic Value properties.")]
	public class PVUEActionsServerGetStatisticValuePropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[UIHint(UIHint.Variable)]
		[Tooltip("Stored properties of Statistic Value.")]
		[ArrayEditor(typeof(StatisticValue))]
		public FsmArray statistics;

		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		
		[Tooltip("Unique name of the statistic. (Read Only)")]
		public FsmString statisticName;
		
		[Tooltip("Statistic value for the player. (Read Only)")]
		public FsmInt value;
		
		[Tooltip("For updates to an existing statistic value for a player, the version of the statistic when it was loaded. (Read Only)")]
		public FsmInt version;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Statistic Value Info.")]
		[ObjectType(typeof(StatisticValue))]
		public FsmObject storeStatistics;

		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			StatisticValue s = (statistics.Values[index.Value] as StatisticValue);
			
			PlayFab.ServerModels.StatisticValue StatisticValue = s.statisticValue;
			statisticName.Value = StatisticValue.StatisticName;
			value.Value = Convert.ToInt32(StatisticValue.Value);
			version.Value = Convert.ToInt32(StatisticValue.Version);

			storeStatistics.Value = s;

			Finish ();
		}
	}
}
