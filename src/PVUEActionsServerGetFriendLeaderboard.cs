/*
 * Reads a leaderboard ranked by one statistic but limited to a given player's friends, then stores
 * the entries in an array variable. The request combines four variables with two inspector flags
 * that choose whether Steam and Facebook friends are counted. On success each entry is wrapped in
 * a new PlayerLeaderboardEntry ScriptableObject, in the server's order, before the action
 * finishes. On failure the error text is stored and errorEvent fires.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using WeltaLin.ServerModels;
using PlayerLeaderboardEntry = WeltaLin.ServerModels.PlayerLeaderboardEntry;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves a list of ranked friends of the given player for the given statistic, starting from the indicated point in the leaderboard")]
    public class PVUEActionsServerGetFriendLeaderboard : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("The player whose friend leaderboard to get.")]
        public FsmString playfabID;

        [RequiredField]
        [Tooltip("Statistic used to rank friends for this leaderboard.")]
        public FsmString statisticName;

        [RequiredField]
        [Tooltip("Position in the leaderboard to start this listing (defaults to the first entry).")]
        public FsmInt startPosition;

        [RequiredField]
        [Tooltip("Maximum number of entries to retrieve.")]
        public FsmInt maxResultsCount;


        [ActionSection("Response Properties")]

        [ArrayEditor(typeof(PlayerLeaderboardEntry))]
        [UIHint(UIHint.Variable)]
        [Tooltip("Ordered list of leaderboard entries. (Read Only)")]
        public FsmArray leaderBoard;


        [ActionSection("Miscellaneous Properties")]

        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// This flag and the Facebook flag below are plain bools, not variables, so they are set in
        /// the inspector and other states cannot change them at run time. Their initializers make
        /// new actions include these friends.
        /// </summary>
        [Tooltip("Indicates whether Steam service friends should be included in the response. Default is true.")]
        public bool includeSteamFriends = true;

        [Tooltip("Indicates whether Facebook friends should be included in the response. Default is true.")]
        public bool includeFacebookFriends = true;


        public override void OnEnter()
        {
            var request = new GetFriendLeaderboardRequest()
            {
                PlayFabId = playfabID.Value,
                StatisticName = statisticName.Value,
                StartPosition = startPosition.Value,
                MaxResultsCount = maxResultsCount.Value,
                IncludeSteamFriends = includeSteamFriends,
                IncludeFacebookFriends = includeFacebookFriends
            };

            PlayFabServerAPI.GetFriendLeaderboard(request, result =>
            {
                PlayerLeaderboardEntry[] allEntries = new PlayerLeaderboardEntry[result.Leaderboard.Count];

                for (int i = 0; i < result.Leaderboard.Count; i++)
                {
                    allEntries[i] = ScriptableObject.CreateInstance<PlayerLeaderboardEntry>();
                    allEntries[i].playerLeaderboardEntry = result.Leaderboard[i];
                }

                // Assigning a new array replaces the previous result, so an empty friend list
                // leaves the variable empty.
                leaderBoard.Values = allEntries;

                if (log)
                    Debug.Log("PVUELog - Getting Friend Leaderboard was successful (Server)!");

                Finish();
            }, (errorCall) =>
            {
                // This message is logged even when log is off.
                Debug.Log("PVUELog - There was an error Getting Friend Leaderboard (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
