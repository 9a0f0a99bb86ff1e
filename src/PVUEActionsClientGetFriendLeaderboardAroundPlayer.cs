/*
 * Gets the current player's friends ranked on one statistic, centred on a chosen player, through
 * the PlayFab client API inside a PlayMaker state. OnEnter builds a
 * GetFriendLeaderboardAroundPlayerRequest from the inspector fields and returns before any reply.
 * The success callback wraps each returned entry in a WeltaLin PlayerLeaderboardEntry
 * ScriptableObject, stores the wrappers in leaderBoard and calls Finish. The error callback writes
 * the error text to error and sends errorEvent without finishing, so the state only moves on
 * through one of those two outcomes.
 */
using System.Collections.Generic;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;
using UnityEngine;
using PlayerLeaderboardEntry = WeltaLin.ClientModels.PlayerLeaderboardEntry;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves a list of ranked friends of the current player for the given statistic, centered on the requested PlayFab user. If PlayFabId is empty or null will return currently logged in user.")]
    public class PVUEActionsClientGetFriendLeaderboardAroundPlayer : FsmStateAction
    {
		//Request Properties.
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Statistic used to rank friends for this leaderboard.")]
        public FsmString statisticName;

		/// <summary>
		/// Its Value goes into PlayFabId unchanged; an empty or null value is passed through as is
		/// rather than replaced here.
		/// </summary>
		[Tooltip("PlayFab unique identifier of the user to center the leaderboard around. If null will center on the logged in user.")]
        public FsmString playfabID;

		/// <summary>
		/// Passed through to MaxResultsCount without any range check in this action.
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

        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        /// <summary>
        /// Fired for any failure reported by the friend-leaderboard call.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        /// <summary>
        /// Initialised to true here, and Reset does not touch them, so a reset action keeps
        /// whatever values these flags held.
        /// </summary>
        [Tooltip("Indicates whether Steam service friends should be included in the response. Default is true.")]
        public bool includeSteamFriends = true;

        [Tooltip("Indicates whether Facebook friends should be included in the response. Default is true.")]
        public bool includeFacebookFriends = true;

        public override void Reset()
        {
            // Reset restores only this field, to 10.
            maxResultsCount = 10;
        }

        /// <summary>
        /// No StartPosition is sent here; where the window falls is decided by PlayFabId.
        /// </summary>
        public override void OnEnter()
        {
            //Create the Leaderboard Request Object.
            GetFriendLeaderboardAroundPlayerRequest request = new GetFriendLeaderboardAroundPlayerRequest
            {
                StatisticName = statisticName.Value,
                MaxResultsCount = maxResultsCount.Value,
                PlayFabId = playfabID.Value,
                IncludeSteamFriends = includeSteamFriends,
                IncludeFacebookFriends = includeFacebookFriends
            };

            //Get the Leaderboard around Player.
            PlayFab.PlayFabClientAPI.GetFriendLeaderboardAroundPlayer(request, result =>
            {
                //Get the List of Leaderboard Entries and Turn it Into a Usable Format.
                PlayerLeaderboardEntry[] newLeaderBoard = new PlayerLeaderboardEntry[result.Leaderboard.Count];
                // One wrapper per returned entry, kept in the same index order. For example, if
                // five friends come back, newLeaderBoard has five slots and slot 0 wraps the first
                // entry. A zero-length result still produces an empty array and finishes.
                for (int i = 0; i < result.Leaderboard.Count; i++)
                {
                    // CreateInstance is the Unity way to make the ScriptableObject wrapper that
                    // the FsmArray is declared to hold.
                    newLeaderBoard[i] = ScriptableObject.CreateInstance<PlayerLeaderboardEntry>();
                    newLeaderBoard[i].playerLeaderboardEntry = result.Leaderboard[i];
                }

                //Give it to the Output Properties.
                leaderBoard.Values = newLeaderBoard;

                if (log)
                {
                    Debug.Log("PVUELog - Getting Leaderboard Around Player was successful (Client)!");
                }

                // Reached only on success; until then the state stays active waiting for the
                // callback.
                Finish();
            }, (errorCall) =>
            {
                // This error message is written whether or not log is on.
                Debug.Log("PVUELog - There was an error Getting Leaderboard Around Player (Client)! The error is: '" + errorCall.Error + "'!");
                // ToString turns the error into text so it fits the FsmString output.
                error.Value = errorCall.Error.ToString();
                this.Fsm.Event(errorEvent);
            });
        }
    }
}
