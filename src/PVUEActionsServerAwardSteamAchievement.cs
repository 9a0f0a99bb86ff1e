/*
 * Runs as a PlayMaker state action that asks the PlayFab server API to award Steam achievements
 * when its state is entered. It unwraps the achievements array into PlayFab item models and sends
 * them in one request. On success it wraps each returned result in a new ScriptableObject, writes
 * those to the results array and finishes. On failure it records the error text and fires the
 * error event instead of finishing.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory ("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip ("Awards the specified users the specified Steam achievements.")]
	public class PVUEActionsServerAwardSteamAchievement : FsmStateAction
	{
		[ActionSection ("Request Properties")]
		[RequiredField]
		[UIHint (UIHint.Variable)]
		[ArrayEditor (typeof(WeltaLin.ServerModels.AwardSteamAchievementItem), "", 0, 0, 65536)]
		[Tooltip ("Array of achievements to grant and the users to whom they are to be granted.")]
		public FsmArray achievements;

		[ActionSection ("Response Properties")]
		[UIHint (UIHint.Variable)]
		[ArrayEditor (typeof(WeltaLin.ServerModels.AwardSteamAchievementItem), "", 0, 0, 65536)]
		[Tooltip ("Array of achievements granted.")]
		public FsmArray achievementResults;

		[ActionSection ("Miscellaneous Properties")]
		[Tooltip ("Gets the error string fired.")]
		public FsmString error;

		[Tooltip ("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip ("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter ()
		{
            // Each value is cast to the WeltaLin wrapper type; a value of another type becomes
            // null.
            WeltaLin.ServerModels.AwardSteamAchievementItem[] tempAchievements = System.Array.ConvertAll(achievements.Values, v => v as WeltaLin.ServerModels.AwardSteamAchievementItem);
            // Every element must be a non-null wrapper, because the loop below reads its inner
            // PlayFab item directly; three wrappers give three request entries.
            PlayFab.ServerModels.AwardSteamAchievementItem[] tempAwarded = new PlayFab.ServerModels.AwardSteamAchievementItem[tempAchievements.Length];
            for (int i = 0; i < tempAwarded.Length; i++)
            {
                tempAwarded[i] = new PlayFab.ServerModels.AwardSteamAchievementItem();
                tempAwarded[i] = tempAchievements[i].awardSteamAchievementItem;
            }

            AwardSteamAchievementRequest newRequest = new AwardSteamAchievementRequest
            {
                Achievements = new List<PlayFab.ServerModels.AwardSteamAchievementItem>(tempAwarded)
			};
			// The call is asynchronous: OnEnter returns at once and one of the two callbacks runs
			// later, so the action stays active until then.
			PlayFabServerAPI.AwardSteamAchievement (newRequest,
                result => {

                // The results follow the server's list order, and each entry gets its own newly
                // created wrapper.
                WeltaLin.ServerModels.AwardSteamAchievementItem[] tempAchievements2 = new WeltaLin.ServerModels.AwardSteamAchievementItem[result.AchievementResults.Count];
                for (int i = 0; i < result.AchievementResults.Count; i++)
                {
                    tempAchievements2[i] = ScriptableObject.CreateInstance<WeltaLin.ServerModels.AwardSteamAchievementItem>();
                    tempAchievements2[i].awardSteamAchievementItem = result.AchievementResults[i];
                }
                achievementResults.Values = tempAchievements2;

				if (log)
					Debug.Log ("PVUELog - Awarding Steam Achievement was successful (Server)!");
				Finish();
			}, errorCall => {
				Debug.Log ("PVUELog - There was an error Awarding Steam Achievement (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString ();
				Fsm.Event (errorEvent);
			});
		}
	}
}
