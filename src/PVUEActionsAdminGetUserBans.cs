/*
 * Fetches every ban recorded for one user through the admin API. The PlayFab ID is sent unchanged.
 * On success, each returned SDK ban record is wrapped in a new BanInfo ScriptableObject, the
 * wrappers replace banData's contents in the order returned, and the action finishes. On failure,
 * the error code's name goes into error and errorEvent fires instead.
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
    [Tooltip("Gets all bans for a user.")]
    public class PVUEActionsAdminGetUserBans : FsmStateAction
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
            GetUserBansRequest request = new GetUserBansRequest
            {
                PlayFabId = playfabID.Value
            };

            PlayFabAdminAPI.GetUserBans(
                request,
                (result) =>
                    {
                        // Sized from the result: a user with no bans yields an empty array, and
                        // banData is still overwritten rather than left with earlier contents.
                        BanInfo[] tempBanData = new BanInfo[result.BanData.Count];
                        for (int i = 0; i < result.BanData.Count; i++)
                        {
                            tempBanData[i] = ScriptableObject.CreateInstance<BanInfo>();
                            tempBanData[i].banInfo = result.BanData[i];
                        }
                        banData.Values = tempBanData;

                        if (log)
                        {
                            UnityEngine.Debug.Log("PVUELog - Getting User Bans was successful! (Admin)");
                        }

                        Finish();
                    },
                (error) =>
                    {
                        // Logged regardless of the log flag; Finish is not called on this path.
                        UnityEngine.Debug.Log("PVUELog - There was an error Getting User Bans! (Admin) The error is: '" + error.Error + "'!");

                        this.error.Value = error.Error.ToString();
                        Fsm.Event(errorEvent);
                    });
        }
    }
}
