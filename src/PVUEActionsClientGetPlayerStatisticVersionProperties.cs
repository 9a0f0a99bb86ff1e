/*
 * Copies the fields of one player statistic version, chosen by index from a PlayMaker array of
 * wrapped PlayFab records, into separate FSM variables so later states can read them. All work
 * runs in OnEnter: it picks the element, unwraps the PlayFab model, converts each field to a
 * string or int and then ends the action at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Player Statistic Version.")]
	public class PVUEActionsClientGetPlayerStatisticVersionProperties : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[Tooltip("Array of Player Statistic Versions.")]
		[ArrayEditor(typeof(WeltaLin.ClientModels.PlayerStatisticVersion))]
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

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			// Reads the element at index; an index outside the array throws, and an element of
			// another type gives null here, so the next line throws.
			var playerStatistic = playerStatistics.Values [index.Value] as WeltaLin.ClientModels.PlayerStatisticVersion;

			// The wrapper holds the PlayFab model in this field; if it is null, each field read
			// below throws.
			PlayerStatisticVersion playerStatisticVersion = playerStatistic.playerStatisticVersion;

			statisticName.Value = playerStatisticVersion.StatisticName;
			// Convert.ToInt32 narrows the version to an int, and a value above int.MaxValue throws
			// OverflowException.
			version.Value = System.Convert.ToInt32(playerStatisticVersion.Version);
			// Each time is turned into text with ToString, so its format follows the device's
			// current culture rather than a fixed pattern.
			scheduledActivationTime.Value = playerStatisticVersion.ScheduledActivationTime.ToString();
			activationTime.Value = playerStatisticVersion.ActivationTime.ToString();
			scheduledDeactivationTime.Value = playerStatisticVersion.ScheduledDeactivationTime.ToString();
			deactivationTime.Value = playerStatisticVersion.DeactivationTime.ToString();
			// The status is given as its name in text, not as a number.
			archiveStatus.Value = playerStatisticVersion.ArchivalStatus.ToString();
			archiveDownloadURL.Value = playerStatisticVersion.ArchiveDownloadUrl;

			// Ends the action in the same frame it entered, and no event is sent.
			Finish();
		}
	}
}
