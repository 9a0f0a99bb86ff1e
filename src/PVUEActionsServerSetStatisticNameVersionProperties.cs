/*
 * Builds statistic name and version entries from two parallel inspector arrays and stores them as
 * WeltaLin wrappers in statisticNameVersions. OnEnter creates one server-model entry per statistic
 * name, wraps it in a new ScriptableObject and finishes; no request is made here.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Sets the Request Properties of the Statistic Name Version.")]
    public class PVUEActionsServerSetStatisticNameVersionProperties : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Unique name of the statistic.")]
        public FsmString[] statisticNames;

        [RequiredField]
        [Tooltip("The version of the statistic to be returned.")]
        public FsmInt[] versions;

        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Statistics to return.")]
        [ArrayEditor(typeof(StatisticNameVersion))]
        public FsmArray statisticNameVersions;


        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // statisticNames sets the count; versions must have at least as many elements, read at
            // the same index.
            PlayFab.ServerModels.StatisticNameVersion[] request = new PlayFab.ServerModels.StatisticNameVersion[statisticNames.Length];
            WeltaLin.ServerModels.StatisticNameVersion[] result = new WeltaLin.ServerModels.StatisticNameVersion[statisticNames.Length];

            for (int i = 0; i < statisticNames.Length; i++)
            {
                request[i] = new PlayFab.ServerModels.StatisticNameVersion();
                result[i] = UnityEngine.ScriptableObject.CreateInstance<WeltaLin.ServerModels.StatisticNameVersion>();
                request[i].StatisticName = statisticNames[i].Value;
                // Convert.ToUInt32 maps 3 to 3 and throws OverflowException for a negative
                // version. That stops the loop midway, and statisticNameVersions stays unchanged
                // because it is assigned only after the loop.
                request[i].Version = System.Convert.ToUInt32(versions[i].Value);
                result[i].statisticNameVersion = request[i];
            }
            statisticNameVersions.Values = result;
            Finish();
        }
    }
}
