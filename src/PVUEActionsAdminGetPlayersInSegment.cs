/*
 * Action's Function: Allows for paging through all players in a given segment. This API creates a snapshot of all player profiles that match the segment definition at the time of its creation and lives through the Total Seconds to Live, refreshing its life span on each subsequent use of the Continuation Token. Profiles that change during the course of paging will not be reflected in the results. AB Test segments are currently not supported by this operation.
 */

using HutongGames.PlayMaker;
using PlayFab;
//Specifc Namespaces here:
using PlayFab.AdminModels;
using PlayerProfile = WeltaLin.AdminModels.PlayerProfile;
using UnityEngine;
using Ionic.Zlib;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Fetches one page of player profiles in a segment. To page through, copy
    /// continuationTokenResult into continuationToken and enter the state again until the returned
    /// token is null.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Admin")]
    [Tooltip("Allows for paging through all players in a given segment. This API creates a snapshot of all player profiles that match the segment definition at the time of its creation and lives through the Total Seconds to Live, refreshing its life span on each subsequent use of the Continuation Token. Profiles that change during the course of paging will not be reflected in the results. AB Test segments are currently not supported by this operation.")]
    public class PVUEActionsAdminGetPlayersInSegment : FsmStateAction
    {
        //Add new variables here that will be public and seen in the editor, this allows to to set them and graph the results using playmaker.

        //Action Category
        [ActionSection("Request Properties")]

        [Tooltip("Unique identifier for this segment.")]
        public FsmString segmentID;

        /// <summary>
        /// This is converted to an unsigned value. A negative number throws OverflowException in
        /// OnEnter, and no request is sent. For example, 300 becomes 300u, and -1 throws.
        /// </summary>
        [Tooltip("Number of seconds to keep the continuation token active. After token expiration it is not possible to continue paging results. Default is 300 (5 minutes). Maximum is 1,800 (30 minutes).")]
        public FsmInt secondsToLive;

        /// <summary>
        /// The same conversion applies here: 1000 is sent as 1000u, and a negative number throws
        /// before the call. A value of 0 is sent as 0, not left out.
        /// </summary>
        [Tooltip("Maximum number of profiles to load. Default is 1,000. Maximum is 10,000.")]
        public FsmInt maxBatchSize;

        /// <summary>
        /// Leave this empty for the first page, and give the token from the previous reply for the
        /// pages after it.
        /// </summary>
        [Tooltip("Continuation token if retrieving subsequent pages of results.")]
        public FsmString continuationToken;

        /// <summary>
        /// This is the total number of profiles matching the segment, not the size of this page.
        /// </summary>
        [ActionSection("Response Properties")]
        [Tooltip("Count of profiles matching this segment.")]
        public FsmInt profilesInSegment;

        /// <summary>
        /// A null token means there are no more pages, so it can serve as the stop test for a
        /// paging loop.
        /// </summary>
        [Tooltip("Continuation token to use to retrieve subsequent pages of results. If token returns null there are no more results.")]
        public FsmString continuationTokenResult;

        [UIHint(UIHint.Variable)]
        [Tooltip("Array of segments the requested player currently belongs to. (Read Only)")]
        [ArrayEditor(typeof(PlayerProfile), "", 0, 0, 65536)]
        public FsmArray playerProfiles;

        /// <summary>
        /// The error callback writes this before errorEvent fires.
        /// </summary>
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// This flag gates only the success message.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        /// <summary>
        /// Both unsigned conversions run here, synchronously. If either throws, neither callback
        /// runs and the state stays entered.
        /// </summary>
        public override void OnEnter()
        {
            //How to find a request type? Search the namespace to use, look for the request type, you can also view the properties, if allowing to get or set it...
            GetPlayersInSegmentRequest request = new GetPlayersInSegmentRequest
            {
                SegmentId = segmentID.Value,
                SecondsToLive = System.Convert.ToUInt32(secondsToLive.Value),
                MaxBatchSize = System.Convert.ToUInt32(maxBatchSize.Value),
                ContinuationToken = continuationToken.Value
            };

            //Begin the execution of the GetPlayersInSegment request.
            PlayFabAdminAPI.GetPlayersInSegment(request, result =>
            {
                /*
                 * Function: Handles result of the call, will get called when a result arrives.
                 * Result: GetPlayersInSegmentResult.
                 */

                //If getting data, set here.
                //If you need to set/get more sub data results, you should make a new resulting file based on (expected) results and set that internally to another set of results, this one requires additional internal results.
                profilesInSegment.Value = result.ProfilesInSegment;
                // This is stored even when it is null, so the end of paging clears a token left
                // from the previous page.
                continuationTokenResult.Value = result.ContinuationToken;
                // Each profile of this page is wrapped in a new ScriptableObject, because the FSM
                // array holds Unity objects. An empty page gives an empty array.
                PlayerProfile[] convertToPlaymadekr = new PlayerProfile[result.PlayerProfiles.Count];
                for (int i = 0; i < result.PlayerProfiles.Count; i++)
                {
                    convertToPlaymadekr[i] = ScriptableObject.CreateInstance<PlayerProfile>();
                    convertToPlaymadekr[i].playerProfile = result.PlayerProfiles[i];
                }
                //Sets result to the FSM value.
                playerProfiles.Values = convertToPlaymadekr;

                //Outcome of your request logic, leave blank per your requirements, here's an example done properly.
                if (log)
                    Debug.Log("PVUELog - Getting Players In Segment was successful (Admin)!");

                // The count, the token and the profiles are all set before Finish, so a loop can
                // branch on them right away.
                Finish();
            }, errorCall =>
            {
                //Handles error calls, will get called when there's an error.
                //Give client feedback.
                Debug.Log("PVUELog - There was an error Getting Players In Segment (Admin)! The error is: '" + errorCall.Error + "'!");

                //Set error and set that for playmaker.
                error.Value = errorCall.Error.ToString();

                //Fire an error event (set this up in your FSM), when this happens an event can be fired off to get the error from the log channel (set this up in your FSM).
                Fsm.Event(errorEvent);
            }, null, null);
        }
    }
}
