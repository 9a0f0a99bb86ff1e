/*
 * Revokes specific bans by ID through the admin API. The IDs come from a plain array of FsmString
 * fields rather than an FsmArray variable. They are copied in order into a string list and sent in
 * one RevokeBans call. On success, the returned ban records are wrapped in new BanInfo
 * ScriptableObjects that replace banData's contents. Failure sets error and fires errorEvent
 * without finishing.
 */
using System.Collections.Generic;
using UnityEngine;
using WeltaLin;
using WeltaLin.AdminModels;
using PlayFab;
using PlayFab.Json;
using PlayFab.AdminModels;
using BanInfo = WeltaLin.AdminModels.BanInfo;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Revoke all active bans specified with BanId.")]
    public class PVUEActionsAdminRevokeBans : FsmStateAction
	{
        [ActionSection("Request Properties")]

        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString[] banIDs;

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
            // IDs are copied as they are, so empty or duplicate entries are sent unchanged, and an
            // empty banIDs array sends an empty list.
            List<string> banRequests = new List<string>();

            for (int i = 0; i < banIDs.Length; i++)
            {
                banRequests.Add(banIDs[i].Value);
            }

            RevokeBansRequest request = new RevokeBansRequest
            {
                BanIds = banRequests
            };

            PlayFabAdminAPI.RevokeBans(
                request,
                (result) =>
                    {
                        // One new wrapper is made per returned record, in the order returned, so
                        // banData is always replaced, even by an empty array.
                        BanInfo[] tempBanData = new BanInfo[result.BanData.Count];
                        for (int i = 0; i < result.BanData.Count; i++)
                        {
                            tempBanData[i] = ScriptableObject.CreateInstance<BanInfo>();
                            tempBanData[i].banInfo = result.BanData[i];
                        }
                        banData.Values = tempBanData;

                        if (log)
                        {
                            UnityEngine.Debug.Log("PVUELog - Revoking Bans was successful! (Admin)");
                        }

                        Finish();
                    },
                (error) =>
                    {
                        // Logged regardless of the log flag; Finish is not called on this path.
                        UnityEngine.Debug.Log("PVUELog - There was an error Revoking Bans! (Admin) The error is: '" + error.Error + "'!");

                        this.error.Value = error.Error.ToString();
                        Fsm.Event(errorEvent);
                    });
        }
    }
}
