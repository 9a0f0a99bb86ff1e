/*
 * Reads a slice of the title-wide leaderboard for one statistic and stores it in an array
 * variable. The statistic name, start position and result count go into one request. The success
 * callback wraps each returned entry in a new PlayerLeaderboardEntry ScriptableObject, keeps the
 * server's order, then finishes. A failure stores the error text and fires errorEvent.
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
    [Tooltip("Retrieves a list of ranked users for the given statistic, starting from the indicated point in the leaderboard.")]
    public class PVUEActionsServerGetLeaderboard : FsmStateAction
    {

        [ActionSection("Request Properties")]

        [RequiredField]
        [Tooltip("Statistic used to rank friends for this leaderboard.")]
        public FsmString statisticName;

        [RequiredField]
        [Tooltip("Position in the leaderboard to start this listing (defaults to the first entry).")]
        public FsmInt startPosition;
         
        /// <summary>
        /// Unlike the other request fields, this one is not RequiredField, but its Value is still
        /// copied into the request unchanged; no default is applied here.
        /// </summary>
        [Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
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

        public override void Reset()
        {
            maxResultsCount = 10;
        }

        public override void OnEnter()
        {
            var request = new GetLeaderboardRequest()
            {
                StatisticName = statisticName.Value,
                StartPosition = startPosition.Value,
                MaxResultsCount = maxResultsCount.Value
            };

            PlayFabServerAPI.GetLeaderboard(request, result =>
            {
                // Entry i of the variable wraps entry i of the response, so a response with 5
                // entries gives indices 0 to 4, and an empty response clears the variable.
                PlayerLeaderboardEntry[] allEntries = new PlayerLeaderboardEntry[result.Leaderboard.Count];

                for (int i = 0; i < result.Leaderboard.Count; i++)
                {
                    allEntries[i] = ScriptableObject.CreateInstance<PlayerLeaderboardEntry>();
                    allEntries[i].playerLeaderboardEntry = result.Leaderboard[i];
                }

                leaderBoard.Values = allEntries;

                if (log)
                    Debug.Log("PVUELog - Getting Leaderboard was successful (Server)!");

                Finish();
            }, (errorCall) =>
            {
                // The error path skips Finish, so the state leaves only through errorEvent; the
                // log flag does not control this message.
                Debug.Log("PVUELog - There was an error Getting Leaderboard (Server)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
