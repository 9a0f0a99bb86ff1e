/*
 * Reads a page of the global leaderboard for one statistic through the PlayFab client API, as a
 * PlayMaker state action. OnEnter fills a GetLeaderboardRequest with the statistic, start position
 * and result count, and sends it asynchronously. When the reply arrives, each entry is wrapped in
 * a WeltaLin PlayerLeaderboardEntry ScriptableObject, the wrappers become leaderBoard's values,
 * and Finish ends the state. A failed call instead stores the error text in error and sends
 * errorEvent.
 */
using System.Collections.Generic;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;
using UnityEngine;
using PlayerLeaderboardEntry = WeltaLin.ClientModels.PlayerLeaderboardEntry;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves a list of ranked users for the given statistic, starting from the indicated point in the leaderboard.")]
    public class PVUEActionsClientGetLeaderboard : FsmStateAction
    {
        //Request Properties.
		[ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Statistic used to rank friends for this leaderboard.")]
        public FsmString statisticName;

        /// <summary>
        /// Sent as StartPosition exactly as set; the action neither adjusts nor validates it.
        /// </summary>
        [RequiredField]
        [Tooltip("Position in the leaderboard to start this listing (defaults to the first entry).")]
        public FsmInt startPosition;

        [Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
        public FsmInt maxResultsCount;

		//Response Properties.
		[ActionSection("Response Properties")]
		[Tooltip("Ordered list of leaderboard entries. (Read Only)")]
        [ArrayEditor(typeof(PlayerLeaderboardEntry))]
        public FsmArray leaderBoard;

        //Miscellaneous Properties.
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
        public FsmString error;

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent from the failure callback for any error the call reports.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void Reset()
        {
            // Only this field is given a default on reset, 10.
            maxResultsCount = 10;
        }

        /// <summary>
        /// This request carries no friend filters, so the listing covers all ranked players.
        /// </summary>
        public override void OnEnter()
        {
            //Create the Leaderboard Request Object.
            GetLeaderboardRequest request = new GetLeaderboardRequest
            {
                StatisticName = statisticName.Value,
                StartPosition = startPosition.Value,
                MaxResultsCount = maxResultsCount.Value
            };

            //Get Leaderboard.
            PlayFab.PlayFabClientAPI.GetLeaderboard(request, result =>
            {
                //Get the List of Leaderboard Entries and Turn it Into a Usable Format.
                PlayerLeaderboardEntry[] newLeaderBoard = new PlayerLeaderboardEntry[result.Leaderboard.Count];
                // Index-for-index copy, so the array follows the server's ranking order; zero
                // entries yield an empty array and the action still finishes.
                for (int i = 0; i < result.Leaderboard.Count; i++)
                {
                    // Each entry needs its own ScriptableObject, created through CreateInstance.
                    newLeaderBoard[i] = ScriptableObject.CreateInstance<PlayerLeaderboardEntry>();
                    newLeaderBoard[i].playerLeaderboardEntry = result.Leaderboard[i];
                }

                //Give it to the Output Properties.
                leaderBoard.Values = newLeaderBoard;

                if (log)
                {
                    Debug.Log("PVUELog - Getting Leaderboard was successful (Client)!");
                }

                // The only Finish call, so the state waits here until a successful reply.
                Finish();
            }, (errorCall) =>
            {
                // Logged even when log is off.
                Debug.Log("PVUELog - There was an error Getting Leaderboard (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // No Finish follows an error; the state leaves only through whatever errorEvent
                // triggers.
                this.Fsm.Event(errorEvent);
            });
        }
    }
}
