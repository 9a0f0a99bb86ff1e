/*
 * Reads one entry from a PlayMaker array of wrapped player statistic versions and copies its
 * fields into FSM variables in a single step. OnEnter picks the element at index and unwraps the
 * PlayFab model inside it. It writes each property to its response variable and keeps the wrapper
 * in storeStatistics for later actions. It then finishes at once, since the action has no
 * per-frame work.
 */
using System;
using UnityEngine;
using PlayFab;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Statistic Version using the given index.")]

    public class PVUEActionsClientGetPlayerStatisticVersionPropertiesFromIndex : FsmStateAction
    {
        #region Variables

        /// <summary>
        /// Elements must be the wrapper type from WeltaLin.ClientModels, which is what the
        /// unqualified name PlayerStatisticVersion refers to here. They must not be the PlayFab
        /// model itself.
        /// </summary>
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(PlayerStatisticVersion), "", 0, 0, 65536)]
        [Tooltip("Array of Player Statistic Versions.")]
        public FsmArray playerStatistics;

        /// <summary>
        /// Zero-based, and it must lie between 0 and the array length minus 1 or the array access
        /// in OnEnter throws; for a three-element array, 2 is the last valid index.
        /// </summary>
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

        /// <summary>
        /// Receives the wrapper rather than the inner PlayFab model, so it can feed other actions
        /// whose object variable is typed to the wrapper.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Item Instance Info.")]
        [ObjectType(typeof(PlayerStatisticVersion))]
        public FsmObject storeStatistics;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        public override void OnEnter()
        {
            // The as cast yields null when the element is not the wrapper type, and the unwrapping
            // on the next line then throws a NullReferenceException.
            PlayerStatisticVersion playerStatisticVersionTemp = playerStatistics.Values[index.Value] as PlayerStatisticVersion;
            PlayFab.ClientModels.PlayerStatisticVersion playerStatisticVersion = playerStatisticVersionTemp.playerStatisticVersion;

            statisticName.Value = playerStatisticVersion.StatisticName;
            // Convert.ToInt32 throws an OverflowException for a version above 2147483647, so
            // larger versions cannot be written to the FSM.
            version.Value = Convert.ToInt32(playerStatisticVersion.Version);
            // Each time is turned into text with its own ToString, so the layout follows that
            // default formatting rather than a fixed pattern.
            scheduledActivationTime.Value = playerStatisticVersion.ScheduledActivationTime.ToString();
            activationTime.Value = playerStatisticVersion.ActivationTime.ToString();
            scheduledDeactivationTime.Value = playerStatisticVersion.ScheduledDeactivationTime.ToString();
            deactivationTime.Value = playerStatisticVersion.DeactivationTime.ToString();
            archiveStatus.Value = playerStatisticVersion.ArchivalStatus.ToString();
            archiveDownloadURL.Value = playerStatisticVersion.ArchiveDownloadUrl;
            storeStatistics.Value = playerStatisticVersionTemp;
            // Finish is called inside OnEnter, so every output is already set when the state goes
            // on.
            Finish();
        }
    }
}
