/*
 * Bans users through the admin API when the state is entered. Each designer-supplied BanRequest
 * wrapper is unwrapped into the SDK's own BanRequest, and all of them go to the server in one
 * BanUsers call. On success, every returned SDK ban record is wrapped in a new BanInfo
 * ScriptableObject, the wrappers replace banData's contents, and the action finishes. On failure,
 * the error code's name is written into error and errorEvent fires instead of Finish.
 */
using System.Collections.Generic;
using UnityEngine;
using WeltaLin;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.Json;
using PlayFab.AdminModels;
using BanRequest = WeltaLin.AdminModels.BanRequest;
using BanInfo = WeltaLin.AdminModels.BanInfo;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Bans users by PlayFab ID with optional IP address, or MAC address for the provided game.")]
    public class PVUEActionsAdminBanUsers : FsmStateAction
	{
        [ActionSection("Request Properties")]

        [ArrayEditor(typeof(BanRequest))]
        [UIHint(UIHint.Variable), Tooltip("List of ban requests to be applied. Maximum 100.")]
        public FsmArray bans;

        [ActionSection("Response Properties")]

        [ArrayEditor(typeof(BanInfo))]
        [Tooltip("Information on the bans that were applied.")]
        public FsmArray banData;

        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
		{
            // Each element is cast to the BanRequest wrapper; an element of another type becomes
            // null.
            BanRequest[] tempBans = System.Array.ConvertAll(bans.Values, v => v as BanRequest);
            // Bare BanRequest names the WeltaLin wrapper here, so the SDK type is written in full.
            // Each wrapper's banRequest field supplies the element at the same index.
            PlayFab.AdminModels.BanRequest[] banRequests = new PlayFab.AdminModels.BanRequest[tempBans.Length];
            for (int i = 0; i < tempBans.Length; i++)
            {
                banRequests[i] = tempBans[i].banRequest;
            }

            BanUsersRequest request = new BanUsersRequest
            {
                Bans = new List<PlayFab.AdminModels.BanRequest>(banRequests)
            };

            PlayFabAdminAPI.BanUsers(
                request,
                (result) =>
                    {
                        // The array is sized from the result, so two returned bans give two new
                        // wrapper instances, and zero bans still overwrite banData with an empty
                        // array.
                        BanInfo[] tempBanData = new BanInfo[result.BanData.Count];
                        for (int i = 0; i < result.BanData.Count; i++)
                        {
                            tempBanData[i] = ScriptableObject.CreateInstance<BanInfo>();
                            tempBanData[i].banInfo = result.BanData[i];
                        }
                        banData.Values = tempBanData;

                        if (log)
                        {
                            UnityEngine.Debug.Log("PVUELog - Banning Users was successful! (Admin)");
                        }

                        Finish();
                    },
                (error) =>
                    {
                        // This line logs whatever the log flag says, unlike the success message.
                        UnityEngine.Debug.Log("PVUELog - There was an error Banning Users! (Admin) The error is: '" + error.Error + "'!");

                        // ToString on the error enum gives the member's name, not its number.
                        this.error.Value = error.Error.ToString();
                        Fsm.Event(errorEvent);
                    });
        }
    }
}
