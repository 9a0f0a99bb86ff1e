/*
 * Updates a batch of existing bans through the admin API when the state is entered. Each
 * designer-supplied UpdateBanRequest wrapper is unwrapped into the SDK's own UpdateBanRequest, and
 * all of them go in one UpdateBans call. On success, every returned SDK ban record is wrapped in a
 * new BanInfo ScriptableObject, the wrappers replace banData's contents, and the action finishes.
 * On failure, the error code's name is written into error and errorEvent fires instead of Finish.
 */
using System.Collections.Generic;
using UnityEngine;
using WeltaLin;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.Json;
using PlayFab.AdminModels;
using UpdateBanRequest = WeltaLin.AdminModels.UpdateBanRequest;
using BanInfo = WeltaLin.AdminModels.BanInfo;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Updates information of a list of existing bans specified with Ban Ids.")]
    public class PVUEActionsAdminUpdateBans : FsmStateAction
	{
        [ActionSection("Request Properties")]

        [ArrayEditor(typeof(UpdateBanRequest))]
        [UIHint(UIHint.Variable), Tooltip("List of bans to be updated. Maximum 100.")]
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
            // Each element is cast to the UpdateBanRequest wrapper; an element of another type
            // becomes null.
            UpdateBanRequest[] tempBans = System.Array.ConvertAll(bans.Values, v => v as UpdateBanRequest);
            // Bare UpdateBanRequest names the WeltaLin wrapper here, so the SDK type is written in
            // full.
            PlayFab.AdminModels.UpdateBanRequest[] banRequests = new PlayFab.AdminModels.UpdateBanRequest[tempBans.Length];
            for (int i = 0; i < tempBans.Length; i++)
            {
                // Every element must be a non-null wrapper; its updateBanRequest field fills the
                // same index of the SDK array.
                banRequests[i] = tempBans[i].updateBanRequest;
            }

            UpdateBansRequest request = new UpdateBansRequest
            {
                Bans = new List<PlayFab.AdminModels.UpdateBanRequest>(banRequests)
            };

            PlayFabAdminAPI.UpdateBans(
                request,
                (result) =>
                    {
                        // Sized from the result, so three returned bans give three new wrapper
                        // instances, and zero bans still overwrite banData with an empty array.
                        BanInfo[] tempBanData = new BanInfo[result.BanData.Count];
                        for (int i = 0; i < result.BanData.Count; i++)
                        {
                            tempBanData[i] = ScriptableObject.CreateInstance<BanInfo>();
                            tempBanData[i].banInfo = result.BanData[i];
                        }
                        banData.Values = tempBanData;

                        if (log)
                        {
                            UnityEngine.Debug.Log("PVUELog - Updating Bans was successful! (Admin)");
                        }

                        Finish();
                    },
                (error) =>
                    {
                        // Logged regardless of the log flag.
                        UnityEngine.Debug.Log("PVUELog - There was an error Updating Bans (Admin)! The error is: '" + error.Error + "'!");

                        this.error.Value = error.Error.ToString();
                        Fsm.Event(errorEvent);
                    });
        }
    }
}
