/*
 * Runs a PlayMaker state that asks the PlayFab Admin API to increment the version of one named
 * statistic. The request carries only the statistic name. On success the returned version record
 * is wrapped and stored in an FSM object variable, then the action finishes. On failure the error
 * is logged and stored, and errorEvent is fired instead.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using WeltaLin;
using WeltaLin.AdminModels;
using PlayerStatisticVersion = WeltaLin.AdminModels.PlayerStatisticVersion;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip ("Resets the indicated statistic, removing all player entries for it and backing up the old values.")]
	public class PVUEActionsAdminIncrementPlayerStatisticVersion : FsmStateAction
	{
		[ActionSection ("Request Properties")]
		[Tooltip ("Unique name of the statistic.")]
		public FsmString statisticName;
		
		[ActionSection ("Response Properties")]
		[Tooltip ("Version change history of the statistic. (Read Only)")]
		[ObjectType (typeof(PlayerStatisticVersion))]
		[UIHint (UIHint.Variable)]
		public FsmObject playerStatistic;
		
		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		public override void OnEnter ()
		{
			IncrementPlayerStatisticVersionRequest request = new IncrementPlayerStatisticVersionRequest () {
				StatisticName = statisticName.Value
			};
			PlayFabAdminAPI.IncrementPlayerStatisticVersion (request, result => {
				// Wrapping the PlayFab model in a ScriptableObject lets an FsmObject, which holds
				// Unity objects, carry it.
				PlayerStatisticVersion statsitics = ScriptableObject.CreateInstance<PlayerStatisticVersion> ();
				statsitics.playerStatisticVersion = result.StatisticVersion;
				playerStatistic.Value = statsitics;
				if (log)
					Debug.Log ("PVUELog - Incrementing Player Statistic Version was successful!");
				Finish ();
			}, errorCall => {
				// This error log is written whether or not log is set.
				Debug.Log ("PVUELog - There was an error Incrementing Player Statistic Version! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// Finish is not called on this path; the state leaves only through errorEvent.
				Fsm.Event (errorEvent);
			});
		}
	}
}
