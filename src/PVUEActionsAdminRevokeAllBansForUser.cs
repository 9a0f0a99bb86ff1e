/*
 * Revokes every active ban on one user through the admin API and reports the bans affected. The
 * PlayFab ID goes into the request unchanged. On success, each returned SDK ban record is wrapped
 * in a fresh BanInfo ScriptableObject, and the wrappers replace banData's contents before the
 * action finishes. Failure stores the error code's name in error and fires errorEvent without
 * finishing.
 */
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
    [Tooltip("Revoke all active bans for a user.")]
    public class PVUEActionsAdminRevokeAllBansForUser : FsmStateAction
	{
        [ActionSection("Request Properties")]

        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString playfabID;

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
            // No local check is made, so an empty playfabID is sent as it is.
            RevokeAllBansForUserRequest request = new RevokeAllBansForUserRequest
            {
                PlayFabId = playfabID.Value
            };

            PlayFabAdminAPI.RevokeAllBansForUser(
                request,
                (result) =>
                    {
                        // One new wrapper is made per returned record, in the order returned; zero
                        // records leave banData holding an empty array.
                        BanInfo[] tempBanData = new BanInfo[result.BanData.Count];
                        for (int i = 0; i < result.BanData.Count; i++)
                        {
                            tempBanData[i] = ScriptableObject.CreateInstance<BanInfo>();
                            tempBanData[i].banInfo = result.BanData[i];
                        }
                        banData.Values = tempBanData;

                        if (log)
                        {
                            UnityEngine.Debug.Log("PVUELog - Revoking All Bans For User was successful! (Admin)");
                        }

                        Finish();
                    },
                (error) =>
                    {
                        // Logged even when log is off.
                        UnityEngine.Debug.Log("PVUELog - There was an error Revoking All Bans For User! (Admin) The error is: '" + error.Error + "'!");

                        this.error.Value = error.Error.ToString();
                        Fsm.Event(errorEvent);
                    });
        }
    }
}
