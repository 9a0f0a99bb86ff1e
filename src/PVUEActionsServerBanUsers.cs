/*
 * Applies a batch of user bans through the backend's server API and returns records of the bans
 * that were created. The ban requests arrive as an FsmArray of WeltaLin.ServerModels.BanRequest
 * wrappers. OnEnter unwraps each one into the SDK request it carries and sends them all in one
 * call. In the success callback, each returned ban record is wrapped in a newly created
 * WeltaLin.ServerModels.BanInfo ScriptableObject so PlayMaker can hold it in banData. A failure
 * logs, stores the error text and fires errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using PlayFab;
using PlayFab.ServerModels;
using System.Collections.Generic;
using UnityEngine;
using BanRequest = WeltaLin.ServerModels.BanRequest;
using BanInfo = WeltaLin.ServerModels.BanInfo;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Bans users by PlayFab ID with optional IP address, or MAC address for the provided game.")]
    public class PVUEActionsServerBanUsers : FsmStateAction
    {
        #region Declarations
        //Request Properties
        [ActionSection("Request Properties")]

        //*WeltaLin.ServerModels.BanRequest[] to PlayFab.ServerModels.BanUsersRequest.Bans - List of ban requests to be applied. Maximum 100.
        [UIHint(UIHint.Variable)]
        [ArrayEditor(typeof(BanRequest))]
        [Tooltip("List of ban requests to be applied. Maximum 100.")]
        public FsmArray bans;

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

        public override void OnEnter()
        {
            //https://docs.unity3d.com/ScriptReference/Collections.Generic.List_1.html
            //https://www.playfab.com/resources/Artichoke/api/Server/BanUsers
            BanRequest[] bansArray = System.Array.ConvertAll(bans.Values, v => v as BanRequest);
            // The line above casts each element to the BanRequest wrapper; one of another type
            // becomes null.
            PlayFab.ServerModels.BanRequest[] bansArrayPF = new PlayFab.ServerModels.BanRequest[bansArray.Length];
            for(int i = 0; i < bansArray.Length; i++)
            {
                // Copies each wrapped SDK request by reference, in the same order, so three
                // wrappers give a three-element Bans list.
                bansArrayPF[i] = bansArray[i].banRequest;
            }

            BanUsersRequest banUsers = new BanUsersRequest()
            {
                Bans = new List<PlayFab.ServerModels.BanRequest>(bansArrayPF)
            };

            PlayFabServerAPI.BanUsers(banUsers, result =>
            {
                // Sized from BanData.Count, so an empty result gives an empty banData array rather
                // than leaving the old one.
                BanInfo[] bannedInfos = new BanInfo[result.BanData.Count];
                for(int i = 0; i < result.BanData.Count; i++)
                {
                    // Unity creates ScriptableObject instances through CreateInstance. A fresh
                    // wrapper is made for every returned record on every call, and it holds the
                    // SDK record by reference.
                    bannedInfos[i] = ScriptableObject.CreateInstance<BanInfo>();
                    bannedInfos[i].banInfo = result.BanData[i];
                }
                //https://www.playfab.com/resources/Artichoke/api/Server/BanUsers
                banData.Values = bannedInfos;
                if (log)
                    Debug.Log("PVUELog - Banning Users was successful!");
                Finish();
            }, (errorCall) =>
            {
                Debug.Log("PVUELog - There was an error Banning Users! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
