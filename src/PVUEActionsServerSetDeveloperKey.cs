/*
 * Copies a key from a PlayMaker string variable into the SDK's static developer secret key setting
 * when the state is entered, then finishes at once. Being static, the setting stays in effect for
 * the rest of the session until it is assigned again.
 */
using HutongGames.PlayMaker;
using PlayFab;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Set the Developer Secret Key to authenticate access to Playfab Admin Backend. NOTE: Never store Developer Secret Key in publish projects.")]
    public class PVUEActionsServerSetDeveloperKey : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("The developer secret key to use.")]
        public FsmString developerKey;

        public override void OnEnter()
        {
            PlayFabSettings.DeveloperSecretKey = developerKey.Value;
            
            Finish();
        }
    }
}
