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
	public class PVUEActionsServerGetPlayerStatisticProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[UIHint(UIHint.Variable)]
		[Tooltip("Array of Player Statistics.")]
		[ObjectType(typeof(PlayerStatistic))]
		public FsmObject playerStatistic;
		
		[ActionSection("Response Properties")]
		
		[Tooltip("Statistic ID. (Read Only)")]
		public FsmString statisticID;
		
		[Tooltip("Statistic version (0 if not a versioned statistic). (Read Only)")]
		public FsmInt statisticVersion;
		
		[Tooltip("Current statistic value. (Read Only)")]
		public FsmInt statisticValue;

		[Tooltip("Statistic name. (Read Only)")]
		public FsmString statisticName;
		
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			PlayerStatistic p = (playerStatistic.Value as PlayerStatistic);
			
			PlayFab.ServerModels.PlayerStatistic PlayerStatistic = p.playerStatistic;
			statisticID.Value = PlayerStatistic.Id;
			statisticName.Value = PlayerStatistic.Name;
			statisticValue.Value = Convert.ToInt32(PlayerStatistic.StatisticValue);
			statisticVersion.Value = Convert.ToInt32(PlayerStatistic.StatisticVersion);

			Finish ();
		}
	}
}
