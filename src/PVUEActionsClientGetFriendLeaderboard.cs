/*
 * Runs PlayFab's client friend-leaderboard query as a PlayMaker state action. OnEnter copies the
 * inspector fields into a GetFriendLeaderboardRequest, sends it and returns at once; the reply
 * comes later in one of two callbacks. On success each returned entry is wrapped in a new WeltaLin
 * PlayerLeaderboardEntry ScriptableObject, and the wrappers replace the contents of leaderBoard
 * before Finish lets the state move on. On failure the error text goes to error and errorEvent is
 * sent instead. The alias below makes the short entry name mean the WeltaLin wrapper rather than
 * the PlayFab model, since both model namespaces are imported.
 */
using System.Collections.Generic;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;
using UnityEngine;
using PlayerLeaderboardEntry = WeltaLin.ClientModels.PlayerLeaderboardEntry;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves a list of ranked friends of the current player for the given statistic, starting from the indicated point in the leaderboard.")]
    public class PVUEActionsClientGetFriendLeaderboard : FsmStateAction
    {
		//Request Properties
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Statistic used to rank friends for this leaderboard.")]
        public FsmString statisticName;

		[RequiredField]
		[Tooltip("Position in the leaderboard to start this listing (defaults to the first entry).")]
        public FsmInt startPosition;

		/// <summary>
		/// Sent straight into MaxResultsCount; this action does no clamping or checking of its own.
		/// </summary>
		[Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
        public FsmInt maxResultsCount;

		//Response Properties.
		[ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Ordered list of leaderboard entries. (Read Only)")]
        [ArrayEditor(typeof(PlayerLeaderboardEntry))]
        public FsmArray leaderBoard;
        
        //Miscellaneous Properties.
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
        public FsmString error;

        /// <summary>
        /// Controls only the success message; failures are logged whether or not this is set.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Sent from the error callback whatever caused the request to fail.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        /// <summary>
        /// These two flags get their true default from field initialisers, not from Reset, and go
        /// into the request unchanged.
        /// </summary>
        [Tooltip("Indicates whether Steam service friends should be included in the response. Default is true.")]
        public bool includeSteamFriends = true;

        [Tooltip("Indicates whether Facebook friends should be included in the response. Default is true.")]
        public bool includeFacebookFriends = true;

        public override void Reset()
        {
            // Reset gives only this field a default, 10; every other field keeps its current
            // value.
            maxResultsCount = 10;
        }

        public override void OnEnter()
        {
            //Create the Leaderboard Request Object.
            GetFriendLeaderboardRequest request = new GetFriendLeaderboardRequest
            {
                StatisticName = statisticName.Value,
                StartPosition = startPosition.Value,
                MaxResultsCount = maxResultsCount.Value,
                IncludeSteamFriends = includeSteamFriends,
                IncludeFacebookFriends = includeFacebookFriends
            };

            //Get Friend Leaderboard.
            PlayFab.PlayFabClientAPI.GetFriendLeaderboard(request, result =>
            {
                //Get the List of Leaderboard Entries and Turn it Into a Usable Format.
                PlayerLeaderboardEntry[] newLeaderBoard = new PlayerLeaderboardEntry[result.Leaderboard.Count];
                // Copies by index, so wrapper i holds server entry i and the ranking order is
                // kept. For example, three returned entries give a three-slot array. An empty list
                // gives an empty array, and the action still finishes.
                for (int i = 0; i < result.Leaderboard.Count; i++)
                {
                    // The wrapper is a ScriptableObject, so it is made with CreateInstance rather
                    // than new.
                    newLeaderBoard[i] = ScriptableObject.CreateInstance<PlayerLeaderboardEntry>();
                    newLeaderBoard[i].playerLeaderboardEntry = result.Leaderboard[i];
                }

                //Give it to the Output Properties.
                leaderBoard.Values = newLeaderBoard;

                if (log)
                {
                    Debug.Log("PVUELog - Getting Friend Leaderboard was successful (Client)!");
                }

                // Finish is reached only from this success callback, so the state stays active
                // from OnEnter until the reply arrives.
                Finish();
            }, (errorCall) =>
            {
                // Always logged, regardless of the log flag.
                Debug.Log("PVUELog - There was an error Getting Friend Leaderboard (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Finish is not called on this path; leaving the state depends on the transition
                // that errorEvent drives.
                this.Fsm.Event(errorEvent);
            });
        }
    }
}
