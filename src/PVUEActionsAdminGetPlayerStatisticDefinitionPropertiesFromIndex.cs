/*
 * Selects one admin statistic definition from a PlayMaker object array by zero-based index and
 * copies its name, version, reset interval and aggregation method into state variables. It then
 * keeps the selected WeltaLin.AdminModels.PlayerStatisticDefinition wrapper in storeDefinitions.
 * Everything runs once in OnEnter and ends with Finish.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.AdminModels;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Statistic Definition properties using the given index.")]
    public class PVUEActionsAdminGetPlayerStatisticDefinitionPropertiesFromIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Array of Player Statistic Definitions.")]
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(WeltaLin.AdminModels.PlayerStatisticDefinition))]
        public FsmArray statisticDefinitions;
        /// <summary>
        /// Must lie from 0 to the array length minus one, because the array is indexed with no
        /// bounds check.
        /// </summary>
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        [ActionSection("Response Properties")]
        [Tooltip("Unique name of the statistic. (Read Only)")]
        public FsmString statisticName;
        [Tooltip("Current active version of the statistic, incremented each time the statistic resets. (Read Only)")]
        public FsmInt currentVersion;
        [Tooltip("Interval at which the values of the statistic for all players are reset automatically. (Read Only)")]
        public FsmString versionChangeInterval;
        [Tooltip("The aggregation method to use in updating the statistic (defaults to last). (Read Only)")]
        public FsmString aggregationMethod;
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Player Statistic Definition Info.")]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerStatisticDefinition))]
        public FsmObject storeDefinitions;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // Given four definitions, index 0 picks the first and index 4 throws
            // IndexOutOfRangeException before anything is written. A non-matching element becomes
            // null through `as`.
            WeltaLin.AdminModels.PlayerStatisticDefinition _statisticDefinition = statisticDefinitions.Values[index.Value] as WeltaLin.AdminModels.PlayerStatisticDefinition;
            PlayerStatisticDefinition _statistic = _statisticDefinition.playerStatisticDefinition;

            statisticName.Value = _statistic.StatisticName;
            // Convert.ToInt32 narrows the version for the FsmInt and throws OverflowException for
            // values above 2,147,483,647.
            currentVersion.Value = Convert.ToInt32(_statistic.CurrentVersion);
            versionChangeInterval.Value = _statistic.VersionChangeInterval.ToString();
            aggregationMethod.Value = _statistic.AggregationMethod.ToString();

            // The selected wrapper is stored last, so it is set only when every field above was
            // read. The single-definition action can take it as its statisticDefinition input.
            storeDefinitions.Value = _statisticDefinition;

            // Finish ends the action on the entry frame.
            Finish();
        }
    }
}
