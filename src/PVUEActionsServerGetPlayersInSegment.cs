/*
 * Pages through the player profiles in one segment and writes the count, the next continuation
 * token and the profiles into variables. Each run sends the segment ID, token lifetime, batch size
 * and an optional continuation token. To read the next page, copy continuationTokenResult into
 * continuationToken and enter the action again. Profiles are wrapped one by one in new
 * PlayerProfile ScriptableObjects. Success finishes the action; failure stores the error text and
 * fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;
using System;
using PlayerProfile = WeltaLin.ServerModels.PlayerProfile;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Allows for paging through all players in a given segment. This API creates a snapshot of all player profiles that match the segment definition at the time of its creation and lives through the Total Seconds to Live, refreshing its life span on each subsequent use of the Continuation Token. Profiles that change during the course of paging will not be reflected in the results. AB Test segments are currently not supported by this operation.")]
    public class PVUEActionsServerGetPlayersInSegment : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [Tooltip("Unique identifier for this segment.")]
        public FsmString segmentID;

        [Tooltip("Number of seconds to keep the continuation token active. After token expiration it is not possible to continue paging results. Default is 300 (5 minutes). Maximum is 1,800 (30 minutes).")]
        public FsmInt secondsToLive;

        [Tooltip("Maximum number of profiles to load. Default is 1,000. Maximum is 10,000.")]
        public FsmInt maxBatchSize;

        [Tooltip("Continuation token if retrieving subsequent pages of results.")]
        public FsmString continuationToken;

        [ActionSection("Response Properties")]

        [Tooltip("Count of profiles matching this segment.")]
        public FsmInt profilesInSegment;

        [Tooltip("Continuation token to use to retrieve subsequent pages of results. If token returns null there are no more results.")]
        public FsmString continuationTokenResult;

        [ArrayEditor(typeof(PlayerProfile))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of segments the requested player currently belongs to. (Read Only)")]
        public FsmArray playerProfiles;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        public override void OnEnter()
        {
            // Convert.ToUInt32 throws OverflowException for a negative int, so a secondsToLive or
            // maxBatchSize below zero fails here before any request is sent; 300 becomes 300u and
            // 0 stays 0u.
            var request = new GetPlayersInSegmentRequest()
            {
                SegmentId = segmentID.Value,
                SecondsToLive = Convert.ToUInt32(secondsToLive.Value),
                MaxBatchSize = Convert.ToUInt32(maxBatchSize.Value),
                ContinuationToken = continuationToken.Value
            };

            PlayFabServerAPI.GetPlayersInSegment(request, result =>
            {
                // The count and the token are both overwritten on every success, so an old token
                // never survives a newly fetched page.
                profilesInSegment.Value = result.ProfilesInSegment;
                continuationTokenResult.Value = result.ContinuationToken;

                // The array length comes from this response only. Each page replaces the previous
                // page's profiles instead of adding to them, so a caller that needs every profile
                // must collect them between runs.
                PlayerProfile[] allResult = new PlayerProfile[result.PlayerProfiles.Count];

                for (int i = 0; i < result.PlayerProfiles.Count; i++)
                {
                    allResult[i] = ScriptableObject.CreateInstance<PlayerProfile>();
                    allResult[i].playerProfile = result.PlayerProfiles[i];
                }

                playerProfiles.Values = allResult;

                if (log)
                    Debug.Log("PVUELog - Getting Players In Segment was successful (Server)!");

                Finish();
            }, (errorCall) =>
            {
                // Errors are logged regardless of the log flag.
                Debug.Log("PVUELog - There was an error Getting Players In Segment (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
