/*
 * Reads the statistic value at a given index of a PlayMaker array of wrappers and copies its name,
 * value and version into FSM variables. OnEnter selects the wrapper, unwraps the PlayFab model and
 * converts the numbers with Convert.ToInt32. It keeps the selected wrapper in storeStatistics and
 * finishes at once.
 */
using System;
using UnityEngine;
using PlayFab;
using WeltaLin.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Statistic Value using the given index.")]

    public class PVUEActionsClientGetStatisticValuePropertiesFromIndex : FsmStateAction
    {
        #region Variables

        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(StatisticValue), "", 0, 0, 65536)]
        [Tooltip("Array of Statistic Value.")]
        public FsmArray statistics;

        /// <summary>
        /// Zero-based and must be below the array length. With five entries, index 4 reads the last
        /// one and index 5 throws in OnEnter.
        /// </summary>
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
        #endregion

        public override void OnEnter()
        {
            // An element that is not the wrapper type makes the as cast return null, and the
            // unwrapping on the next line then throws.
            StatisticValue statisticValueTemp = statistics.Values[index.Value] as StatisticValue;
            PlayFab.ClientModels.StatisticValue statisticValue = statisticValueTemp.statisticValue;

            statisticName.Value = statisticValue.StatisticName;
            // Values or versions outside the Int32 range make Convert.ToInt32 throw an
            // OverflowException instead of storing a truncated number.
            value.Value = Convert.ToInt32(statisticValue.Value);
            version.Value = Convert.ToInt32(statisticValue.Version);
            // The selected wrapper is stored so that later actions can work on the same entry
            // without indexing the array again.
            storeStatistics.Value = statisticValueTemp;
            Finish();
        }
    }
}
