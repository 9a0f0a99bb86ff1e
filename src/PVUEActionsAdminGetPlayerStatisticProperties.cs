/*
 * Reads one admin player statistic from a WeltaLin.AdminModels.PlayerStatistic wrapper in an
 * object variable. It copies the statistic's id, name, value and version into state variables,
 * optionally logs, and finishes in the same OnEnter call. Wrappers of this type are what the
 * profile actions place in their playerStatistics array.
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
    public class PVUEActionsAdminGetPlayerStatisticProperties : FsmStateAction
    {
        /// <summary>
        /// Must reference a WeltaLin.AdminModels.PlayerStatistic whose playerStatistic field is
        /// set; the `as` cast gives null otherwise.
        /// </summary>
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of Player Statistics.")]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerStatistic))]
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
            WeltaLin.AdminModels.PlayerStatistic _statistic = playerStatistic.Value as WeltaLin.AdminModels.PlayerStatistic;
            PlayFab.AdminModels.PlayerStatistic _state = _statistic.playerStatistic;

            statisticID.Value = _state.Id;
            statisticName.Value = _state.Name;
            // Value and version both pass through Convert.ToInt32 to fit the FsmInt outputs. Any
            // value above 2,147,483,647 throws OverflowException.
            statisticValue.Value = Convert.ToInt32(_state.StatisticValue);
            statisticVersion.Value = Convert.ToInt32(_state.StatisticVersion);

            // The log is written only when every copy above succeeded and log is on.
            if (log) Debug.Log("PVUELog - Getting Player Statistic Properties was successful! (Admin)");

            Finish();
        }
    }
}
