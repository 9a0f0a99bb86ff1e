/*
 * Lifts specific bans, chosen by ban ID, through the backend's server API and returns the affected
 * ban records. The IDs come from a plain FsmString[] on the action rather than an FsmArray.
 * OnEnter copies each entry's Value into a list and sends it in one call. On success, each
 * returned SDK record is wrapped in a new WeltaLin.ServerModels.BanInfo ScriptableObject, and the
 * array is stored in banData before Finish. A failure stores the error text and fires errorEvent.
 */
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using UnityEngine;
using BanInfo = WeltaLin.ServerModels.BanInfo;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Revoke all active bans specified with BanId.")]
    public class PVUEActionsServerRevokeBans : FsmStateAction
    {
        #region Declarations
        //Request Properties
        [ActionSection("Request Properties")]

        //*FsmString - Get the Unique PlayFab assigned ID of the user on whom the operation will be performed.
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString[] banIDs;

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
        /// Runs on entry. The call is asynchronous, and the action stays active until a callback
        /// runs.
        /// </summary>
        public override void OnEnter()
        {
            //https://docs.unity3d.com/ScriptReference/Collections.Generic.List_1.html
            List<string> banIdsList = new List<string>();
            // Entries are copied in order, one ID each, so three FsmStrings give a three-ID
            // request; an empty array sends an empty list.
            for(int i = 0; i < banIDs.Length; i++)
            {
                //https://www.playfab.com/resources/Artichoke/api/Server/RevokeBans
                banIdsList.Add(banIDs[i].Value);
            }

            RevokeBansRequest revokeBans = new RevokeBansRequest()
            {
                BanIds = banIdsList
            };

            PlayFabServerAPI.RevokeBans(revokeBans, result =>
            {
                // The output length follows the reply's BanData.Count, not the number of IDs sent.
                BanInfo[] bannedInfos = new BanInfo[result.BanData.Count];
                for (int i = 0; i < result.BanData.Count; i++)
                {
                    // A fresh wrapper is made per record, holding the SDK record by reference.
                    bannedInfos[i] = ScriptableObject.CreateInstance<BanInfo>();
                    bannedInfos[i].banInfo = result.BanData[i];
                }
                //https://www.playfab.com/resources/Artichoke/api/Server/RevokeBans
                banData.Values = bannedInfos;
                if (log)
                    Debug.Log("PVUELog - Revoking Bans was successful! (Server)");
                Finish();
            }, (errorCall) =>
            {
                // Logged regardless of log. Without Finish, the state moves on only through
                // errorEvent.
                Debug.Log("PVUELog - There was an error Revoking Bans! (Server) The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
