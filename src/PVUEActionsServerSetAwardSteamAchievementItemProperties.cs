/*
 * Builds an array of Steam achievement award entries from three parallel inspector arrays and
 * stores it in an array variable. Entry i takes the ID, achievement name and result at position i.
 * Each entry is a plain server-model object placed inside a new WeltaLin wrapper ScriptableObject.
 * OnEnter only assembles this data and finishes; nothing is sent from here.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Request Properties of the Award Steam Achievement Item.")]
    public class PVUEActionsServerSetAwardSteamAchievementItemProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString[] playfabIDs;

        [Tooltip("Unique Steam achievement name.")]
        public FsmString[] achievementNames;

        [RequiredField]
        [Tooltip("Result of the award attempt (only valid on response, not on request).")]
        public FsmBool[] results;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Award Steam Achievement Items to return.")]
        [ArrayEditor(typeof(AwardSteamAchievementItem))]
        public FsmArray achievements;


        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            PlayFab.ServerModels.AwardSteamAchievementItem[] request = new PlayFab.ServerModels.AwardSteamAchievementItem[playfabIDs.Length];
            WeltaLin.ServerModels.AwardSteamAchievementItem[] result = new WeltaLin.ServerModels.AwardSteamAchievementItem[playfabIDs.Length];

            // playfabIDs sets the count, so achievementNames and results must each have at least
            // as many elements. With 3 IDs, indexes 0 to 2 are read from all three arrays.
            for (int i = 0; i < playfabIDs.Length; i++)
            {
                request[i] = new PlayFab.ServerModels.AwardSteamAchievementItem();
                // CreateInstance makes a new ScriptableObject on every run; it receives the
                // request item filled in on the lines that follow.
                result[i] = UnityEngine.ScriptableObject.CreateInstance<AwardSteamAchievementItem>();
                request[i].PlayFabId = playfabIDs[i].Value;
                request[i].AchievementName = achievementNames[i].Value;
                request[i].Result = results[i].Value;
                result[i].awardSteamAchievementItem = request[i];
            }
            // The whole new array replaces any earlier contents of achievements.
            achievements.Values = result;
            Finish();
        }
    }
}
