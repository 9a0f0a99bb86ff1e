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
	
	[Tooltip("Retrieves the Player Statistic properties.")]
	public class PVUEActionsServerGetPlayerStatisticPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[UIHint(UIHint.Variable)]
		[Tooltip("Array of Player Statistics.")]
		[ArrayEditor(typeof(PlayerStatistic))]
		public FsmArray playerStatistics;

		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		
		[Tooltip("Statistic ID. (Read Only)")]
		public FsmString statisticID;
		
		[Tooltip("Statistic version (0 if not a versioned statistic). (Read Only)")]
		public FsmInt statisticVersion;
		
		[Tooltip("Current statistic value. (Read Only)")]
		public FsmInt statisticValue;

		[Tooltip("Statistic name. (Read Only)")]
		public FsmString statisticName;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Player Statistic properties.")]
		[ObjectType(typeof(PlayerStatistic))]
		public FsmObject storeStatistic;

		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			PlayerStatistic ps = (playerStatistics.Values[index.Value] as PlayerStatistic);
			
			PlayFab.ServerModels.PlayerStatistic PlayerStatistic = ps.playerStatistic;
			statisticID.Value = PlayerStatistic.Id;
			statisticName.Value = PlayerStatistic.Name;
			statisticValue.Value = Convert.ToInt32(PlayerStatistic.StatisticValue);
			statisticVersion.Value = Convert.ToInt32(PlayerStatistic.StatisticVersion);

			storeStatistic.Value = ps;

			Finish ();
		}
	}
}
