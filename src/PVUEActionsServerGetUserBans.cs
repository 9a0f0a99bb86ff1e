/*
 * Fetches every ban recorded for one player through the backend's server API and returns them as
 * records PlayMaker can store. OnEnter sends a request with the player's backend ID. On success,
 * each returned ban record is wrapped in a newly created WeltaLin.ServerModels.BanInfo
 * ScriptableObject, and the array is stored in banData before Finish. On failure banData keeps its
 * old contents, the error text is stored and errorEvent fires.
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
    [Tooltip("Gets all bans for a user.")]
    public class PVUEActionsServerGetUserBans : FsmStateAction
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
        /// Runs on entry. The call is asynchronous, so banData is current only once the action has
        /// finished.
        /// </summary>
        public override void OnEnter()
        {
            GetUserBansRequest getUserBan = new GetUserBansRequest()
            {
                PlayFabId = playfabID.Value
            };

            PlayFabServerAPI.GetUserBans(getUserBan, result =>
            {
                // Sized from BanData.Count, so a reply with no bans leaves banData as an empty
                // array rather than the previous one.
                BanInfo[] bannedInfos = new BanInfo[result.BanData.Count];
                for (int i = 0; i < result.BanData.Count; i++)
                {
                    // Every call creates new wrapper instances, and the SDK record itself is
                    // shared by reference.
                    bannedInfos[i] = ScriptableObject.CreateInstance<BanInfo>();
                    bannedInfos[i].banInfo = result.BanData[i];
                }
                //https://www.playfab.com/resources/Artichoke/api/Server/GetUserBans
                banData.Values = bannedInfos;
                if (log)
                    Debug.Log("PVUELog - Getting User Bans was successful!");
                Finish();
            }, (errorCall) =>
            {
                // Logged regardless of log. There is no Finish, so only errorEvent moves the state
                // on.
                Debug.Log("PVUELog - There was an error Getting User Bans! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
