/*
 * Updates the definition of a title statistic through the PlayFab admin API: its name, the
 * interval at which its values reset, and how incoming values are aggregated. On success the
 * returned definition is wrapped in a newly created ScriptableObject, stored in
 * statisticDefinition, and the action finishes. On failure the error text is stored in error and
 * errorEvent is raised instead.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.AdminModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
	[Tooltip ("Updates the values of the specified title-specific statistics for the user. By default, clients are not permitted to update statistics. Developers may override this setting in the Playfab Game Manager > Settings > API Features.")]
	public class PVUEActionsAdminUpdatePlayerStatisticDefinitions : FsmStateAction {
		
		[ActionSection("Request Properties")]
		[RequiredField, Tooltip ("Unique name of the statistic.")]
		public FsmString statisticName;
		[Tooltip ("Interval at which the values of the statistic for all players are reset (changes are effective at the next occurance of the new interval boundary).")]
		public StatisticResetIntervalOption versionChangeInterval;
		[Tooltip ("The aggregation method to use in updating the statistic (defaults to last).")]
		public StatisticAggregationMethod aggregationMethod;

		[ActionSection("Response Properties")]
		[Tooltip ("Updated statistic definition.")]
		[UIHint (UIHint.Variable), ObjectType (typeof (WeltaLin.AdminModels.PlayerStatisticDefinition))]
		public FsmObject statisticDefinition;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;
		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		


		public override void OnEnter() {

			UpdatePlayerStatisticDefinitionRequest Request = new UpdatePlayerStatisticDefinitionRequest () {
				StatisticName = statisticName.Value,
				VersionChangeInterval = versionChangeInterval,
				AggregationMethod = aggregationMethod
			};

			PlayFabAdminAPI.UpdatePlayerStatisticDefinition(Request, (result) => {

				// An FsmObject holds a Unity object, so the plain result model is carried inside a
				// ScriptableObject wrapper. Each success creates a new instance rather than
				// reusing the previous one.
				WeltaLin.AdminModels.PlayerStatisticDefinition targetStat = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PlayerStatisticDefinition>();
				targetStat.playerStatisticDefinition = result.Statistic;
				statisticDefinition.Value = targetStat;

				if (log) {
					Debug.Log ("PVUELog - Updating Player Statistic Definitions was successful!");
				}

				Finish ();

			}, (errorCall) => {

				Debug.Log("PVUELog - There was an error Updating Player Statistic Definitions! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				// There is no Finish on this path, so leaving the state depends on the transition
				// bound to errorEvent.
				Fsm.Event (errorEvent);

			});

		}

	}

}
