/*
 * Selects one admin player statistic from a PlayMaker object array by zero-based index and copies
 * its id, name, value and version into state variables. It then stores the selected
 * WeltaLin.AdminModels.PlayerStatistic wrapper in storeStatistic and optionally logs. All of this
 * happens in OnEnter, which ends with Finish. The input array is the kind the profile actions
 * fill.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.AdminModels;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Statistic properties.")]
    public class PVUEActionsAdminGetPlayerStatisticPropertiesFromIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of Player Statistics.")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.PlayerStatistic))]
        public FsmArray playerStatistics;
        /// <summary>
        /// Zero-based, and it must be below the array's length, since the array is indexed
        /// directly.
        /// </summary>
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
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerStatistic))]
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
            // With two statistics, index 1 picks the second and index 2 throws
            // IndexOutOfRangeException before any output changes.
            WeltaLin.AdminModels.PlayerStatistic _statistic = playerStatistics.Values[index.Value] as WeltaLin.AdminModels.PlayerStatistic;
            PlayFab.AdminModels.PlayerStatistic _state = _statistic.playerStatistic;

            statisticID.Value = _state.Id;
            statisticName.Value = _state.Name;
            // Convert.ToInt32 fits both numbers into FsmInt outputs and throws OverflowException
            // above 2,147,483,647.
            statisticValue.Value = Convert.ToInt32(_state.StatisticValue);
            statisticVersion.Value = Convert.ToInt32(_state.StatisticVersion);

            // The wrapper is stored after the fields, so storeStatistic is only updated when they
            // were all read.
            storeStatistic.Value = _statistic;

            if (log) Debug.Log("PVUELog - Getting Player Statistic Properties was successful! (Admin)");

            // Finish completes the action immediately after entry.
            Finish();
        }
    }
}
