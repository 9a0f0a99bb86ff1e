/*
 * Builds statistic update entries from parallel inspector arrays of names, values and optional
 * versions, and stores them as WeltaLin StatisticUpdate wrappers in statistics. OnEnter makes one
 * server-model update per name and sets a version only where one is given. It wraps each entry in
 * a new ScriptableObject and then finishes. Nothing is sent from this action.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Request Properties of the Statistic Update.")]
    public class PVUEActionsServerSetStatisticUpdateProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique name of the statistic.")]
        public FsmString[] statisticNames;

        [RequiredField]
        [Tooltip("Statistic value for the player.")]
        public FsmInt[] values;

        /// <summary>
        /// May be shorter than statisticNames; names past its end get no version. With 3 names and
        /// versions [5], only the first entry gets version 5.
        /// </summary>
        [Tooltip("For updates to an existing statistic value for a player, the version of the statistic when it was loaded. Null when setting the statistic value for the first time.")]
        public FsmInt[] versions;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Statistics to return.")]
        [ArrayEditor(typeof(StatisticUpdate))]
        public FsmArray statistics;

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // The count comes from statisticNames, so values must have at least that many entries;
            // versions may be shorter or empty.
            PlayFab.ServerModels.StatisticUpdate[] request = new PlayFab.ServerModels.StatisticUpdate[statisticNames.Length];
            WeltaLin.ServerModels.StatisticUpdate[] result = new WeltaLin.ServerModels.StatisticUpdate[statisticNames.Length];

            for (int i = 0; i < statisticNames.Length; i++)
            {
                request[i] = new PlayFab.ServerModels.StatisticUpdate();
                result[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.StatisticUpdate>();
                request[i].StatisticName = statisticNames[i].Value;
                // An entry gets a version only when one is given at its position. Convert.ToUInt32
                // throws OverflowException for a negative number, so versions must be zero or more;
                // 0 becomes 0.
                if (versions != null && i < versions.Length)
                {
                    request[i].Version = System.Convert.ToUInt32(versions[i].Value);
                }
                // Copied straight from the int input without conversion, so negative statistic
                // values pass through unchanged, unlike versions.
                request[i].Value = values[i].Value;
                result[i].statisticUpdate = request[i];
            }
            // Assigned after the loop, so a throw inside it leaves statistics as it was.
            statistics.Values = result;
            Finish();
        }
    }
}
