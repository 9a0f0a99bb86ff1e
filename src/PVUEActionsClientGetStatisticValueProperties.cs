/*
 * Copies the name, value and version of one wrapped statistic value, held in an FSM object
 * variable, into separate FSM variables. OnEnter unwraps the PlayFab model from the wrapper and
 * converts both numbers to int. It passes the same wrapper on through storeStatistics and then
 * finishes at once.
 */
using System;
using UnityEngine;
using PlayFab;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Statistic Value properties.")]

    public class PVUEActionsClientGetStatisticValueProperties : FsmStateAction
    {
        #region Variables

        /// <summary>
        /// Must hold the WeltaLin wrapper for a statistic value; any other object leaves the as
        /// cast null, and OnEnter throws when it unwraps it.
        /// </summary>
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(StatisticValue))]
        [Tooltip("Stored properties of Statistic Value.")]
        public FsmObject statistics;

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
        #endregion

        public override void OnEnter()
        {
            StatisticValue statisticValueTemp = statistics.Value as StatisticValue;
            PlayFab.ClientModels.StatisticValue statisticValue = statisticValueTemp.statisticValue;

            statisticName.Value = statisticValue.StatisticName;
            // Convert.ToInt32 throws an OverflowException when a number is outside the Int32
            // range, so the value and version must each fit in int.
            value.Value = Convert.ToInt32(statisticValue.Value);
            version.Value = Convert.ToInt32(statisticValue.Version);
            // The input wrapper is passed on unchanged, so later actions typed to the wrapper can
            // read it from this variable.
            storeStatistics.Value = statisticValueTemp;
            Finish();
        }       
    }
}
