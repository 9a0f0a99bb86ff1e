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
	
	[Tooltip("Retrieves the Player Statistic Version using the given index.")]
	public class PVUEActionsServerGetPlayerStatisticVersionPropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[UIHint(UIHint.Variable)]
		[Tooltip("Array of Player Statistic Versions.")]
		[ArrayEditor(typeof(PlayerStatisticVersion))]
		public FsmArray playerStatistics;
		
		[Tooltip("The index of the value in the array.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		
		[Tooltip("Name of the statistic when the version became active. (Read Only)")]
		public FsmString statisticName;
		
		[Tooltip("Version of the statistic. (Read Only)")]
		public FsmInt version;
		
		[Tooltip("Time at which the statistic version was scheduled to become active, based on the configured ResetInterval. (Read Only)")]
		public FsmString scheduledActivationTime;
		
		[Tooltip("Time when the statistic version became active. (Read Only)")]
		public FsmString activationTime;
		
		[Tooltip("Time at which the statistic version was scheduled to become inactive, based on the configured ResetInterval. (Read Only)")]
		public FsmString scheduledDeactivationTime;
		
		[Tooltip("Time when the statistic version became inactive due to statistic version incrementing. (Read Only)")]
		public FsmString deactivationTime;
		
		[Tooltip("Status of the process of saving player statistic values of the previous version to a downloadable archive. (Read Only)")]
		public FsmString archiveStatus;
		
		[Tooltip("URL for the downloadable archive of player statistic values, if available. (Read Only)")]
		public FsmString archiveDownloadURL;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Player Statistic Version Info.")]
		[ObjectType(typeof(PlayerStatisticVersion))]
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
			PlayerStatisticVersion p = (playerStatistics.Values[index.Value] as PlayerStatisticVersion);

			PlayFab.ServerModels.PlayerStatisticVersion PlayerStatisticVersion = p.playerStatisticVersion;
		
			statisticName.Value = PlayerStatisticVersion.StatisticName;
			version.Value = Convert.ToInt32(PlayerStatisticVersion.Version);
			scheduledActivationTime.Value = PlayerStatisticVersion.ScheduledActivationTime.ToString();
			activationTime.Value = PlayerStatisticVersion.ActivationTime.ToString();
			scheduledDeactivationTime.Value = PlayerStatisticVersion.ScheduledDeactivationTime.ToString();
			deactivationTime.Value = PlayerStatisticVersion.DeactivationTime.ToString();
			archiveStatus.Value = PlayerStatisticVersion.ArchivalStatus.ToString();
			archiveDownloadURL.Value = PlayerStatisticVersion.ArchiveDownloadUrl;

			storeStatistics.Value = p;

			Finish ();
		}
	}
}
