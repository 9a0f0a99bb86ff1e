/*
 * Lifts every active ban on one player through the backend's server API and returns the affected
 * ban records. OnEnter sends a request with the player's backend ID. The success callback wraps
 * each returned SDK ban record in a fresh WeltaLin.ServerModels.BanInfo ScriptableObject, stores
 * the array in banData and then calls Finish. A failure stores the error text and fires errorEvent
 * without finishing.
 */
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;
using BanInfo = WeltaLin.ServerModels.BanInfo;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Revoke all active bans for a user.")]
    public class PVUEActionsServerRevokeAllBansForUser : FsmStateAction
    {
        #region Declarations
        //Request Properties
        [ActionSection("Request Properties")]

        //*String - Get the Unique PlayFab assigned ID of the user on whom the operation will be performed.
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

        //Response Properties
        [ActionSection("Response Properties")]

        //*PlayFab.ServerModels.BanInfo[] to WeltaLin.ServerModels.BanInfo[] - Set Information on the bans that were applied.
        [ArrayEditor(typeof(BanInfo))]
        [Tooltip("Information on the bans that were applied.")]
        public FsmArray banData;

        //Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]

        //*FsmString - Error log
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        //*Bool - Turn Logging on and off
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        //*Event - Fire an event when there is an error
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        /// <summary>
        /// Runs on entry and returns at once; the revoke happens asynchronously, and the action
        /// stays active until a callback runs.
        /// </summary>
        public override void OnEnter()
        {
            RevokeAllBansForUserRequest revokeBans = new RevokeAllBansForUserRequest()
            {
                PlayFabId = playfabID.Value
            };

            PlayFabServerAPI.RevokeAllBansForUser(revokeBans, result =>
            {
                // One wrapper is made per record in the reply, so when the server sends none,
                // banData becomes an empty array.
                BanInfo[] bannedInfos = new BanInfo[result.BanData.Count];
                for (int i = 0; i < result.BanData.Count; i++)
                {
                    // Unity ScriptableObjects are created through CreateInstance, and the wrapped
                    // record is held by reference.
                    bannedInfos[i] = ScriptableObject.CreateInstance<BanInfo>();
                    bannedInfos[i].banInfo = result.BanData[i];
                }
                //https://www.playfab.com/resources/Artichoke/api/Server/RevokeAllBansForUser
                banData.Values = bannedInfos;
                if (log)
                    Debug.Log("PVUELog - Revoking All Bans For User was successful! (Server)");
                Finish();
            }, (errorCall) =>
            {
                // Logged even when log is off. The action stays active, so errorEvent must be
                // handled to leave the state.
                Debug.Log("PVUELog - There was an error Revoking All Bans For User! (Server) The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
