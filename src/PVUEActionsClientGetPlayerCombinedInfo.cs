/*
 * Requests a bundle of player data from PlayFab in one call and exposes the reply to the FSM
 * through ScriptableObject wrappers. OnEnter pulls the SDK request parameters out of a WeltaLin
 * wrapper held in infoRequestParameters, sends them with playfabID to
 * PlayFabClientAPI.GetPlayerCombinedInfo, and returns. On success, the returned PlayFabId and a
 * new payload wrapper are written to the output variables before Finish. On failure, the error
 * text is stored and errorEvent fires.
 */
using PlayFab;
using PlayFab.Internal;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using WeltaLin;
using WeltaLin.ClientModels;
using UnityEngine;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
    //     Retrieves all of the user's different kinds of info.
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves all of the user's different kinds of info.")]
    public class PVUEActionsClientGetPlayerCombinedInfo : FsmStateAction
    {
        [ActionSection("Request Properties")]

        [Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams))]
        public FsmObject infoRequestParameters;

        [ActionSection("Response Properties")]

        [Tooltip("Player's unique PlayFabId. (Read Only)")]
        public FsmString playfabIDResult;

        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload))]
        public FsmObject infoResultPayload;
        
        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public PVUEActionsClientGetPlayerCombinedInfo() { }

        public override void OnEnter()
        {
            var infoRequestParamObject = infoRequestParameters.Value as WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams;

            GetPlayerCombinedInfoRequest theRequest = new GetPlayerCombinedInfoRequest();

            var requestParams = infoRequestParamObject.getPlayerCombinedInfoRequestParams; 

                theRequest = new GetPlayerCombinedInfoRequest()
                {
                    PlayFabId = playfabID.Value,
                    InfoRequestParameters = requestParams,
                };

            PlayFabClientAPI.GetPlayerCombinedInfo(theRequest, (result) =>
                {

                    // Taken from the reply rather than copied from the playfabID input.
                    playfabIDResult.Value = result.PlayFabId;

                    // A new wrapper is created for every successful call, so payload objects the
                    // FSM already holds are not altered.
                    var infoResult = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload>();

                    infoResult.getPlayerCombinedInfoResultPayload = result.InfoResultPayload;

                    infoResultPayload.Value = infoResult;

                    if (log)
                    {
                        Debug.Log("PVUELog - Getting User Combined Info was successful (Client)!");
                    }

                    Finish();

                }, (errorCall) =>
                {
                    Debug.Log("PVUELog - There was an error Getting User Combined Info (Client)! The error is: '" + errorCall.Error + "'!");

                    // Stored before the event fires so the next state can read it; failures are
                    // logged even when log is off.
                    error.Value = errorCall.Error.ToString();

                    Fsm.Event(errorEvent);
                }
                );
        }
    }
}
