/*
 * Copies the four fields of one admin statistic definition into state variables during a single
 * OnEnter call that ends with Finish. The definition is held in a PlayMaker object variable as a
 * WeltaLin.AdminModels.PlayerStatisticDefinition wrapper, and the PlayFab model it reads sits in
 * that wrapper's playerStatisticDefinition field.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.ClientModels;
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Statistic Definition properties.")]
    public class PVUEActionsAdminGetPlayerStatisticDefinitionProperties : FsmStateAction
    {
        /// <summary>
        /// Must reference a WeltaLin.AdminModels.PlayerStatisticDefinition; the `as` cast in
        /// OnEnter gives null for any other object.
        /// </summary>
        [ActionSection("Request Properties")]
        [Tooltip("Array of Player Statistic Definitions.")]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerStatisticDefinition))]
        public FsmObject statisticDefinition;

        [ActionSection("Response Properties")]
        [Tooltip("Unique name of the statistic. (Read Only)")]
        public FsmString statisticName;
        [Tooltip("Current active version of the statistic, incremented each time the statistic resets. (Read Only)")]
        public FsmInt currentVersion;
        [Tooltip("Interval at which the values of the statistic for all players are reset automatically. (Read Only)")]
        public FsmString versionChangeInterval;
        [Tooltip("The aggregation method to use in updating the statistic (defaults to last). (Read Only)")]
        public FsmString aggregationMethod;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            WeltaLin.AdminModels.PlayerStatisticDefinition _statisticDefinition = statisticDefinition.Value as WeltaLin.AdminModels.PlayerStatisticDefinition;
            if (_statisticDefinition == null)
            {
                error.Value = "Statistic definition is empty or is not a PlayerStatisticDefinition.";
                if (log) Debug.Log(error.Value);
                Fsm.Event(errorEvent);
                return;
            }
            PlayFab.AdminModels.PlayerStatisticDefinition _statistic = _statisticDefinition.playerStatisticDefinition;

            statisticName.Value = _statistic.StatisticName;
            // CurrentVersion is narrowed with Convert.ToInt32, which throws OverflowException
            // above 2,147,483,647 and turns a null boxed value into 0.
            currentVersion.Value = Convert.ToInt32(_statistic.CurrentVersion);
            // The reset interval and aggregation method are written as the text their ToString
            // returns.
            versionChangeInterval.Value = _statistic.VersionChangeInterval.ToString();
            aggregationMethod.Value = _statistic.AggregationMethod.ToString();

            // The action finishes on entry, so the state can move on in the same frame.
            Finish();
        }
    }
}
