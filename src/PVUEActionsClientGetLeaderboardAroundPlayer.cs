/*
 * Gets the global leaderboard for one statistic, centred on a chosen player, through the PlayFab
 * client API inside a PlayMaker state. OnEnter builds a GetLeaderboardAroundPlayerRequest from the
 * player id, statistic name and result count, then returns while the call runs. The success
 * callback wraps every returned entry in a WeltaLin PlayerLeaderboardEntry ScriptableObject,
 * replaces leaderBoard's values with them and calls Finish. The failure callback records the error
 * text in error and sends errorEvent without finishing.
 */
using System.Collections.Generic;
using WeltaLin.ClientModels;
using PlayFab.ClientModels;
using UnityEngine;
using PlayerLeaderboardEntry = WeltaLin.ClientModels.PlayerLeaderboardEntry;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves a list of ranked users for the given statistic, centered on the requested player. If PlayFabId is empty or null will return currently logged in user.")]
    public class PVUEActionsClientGetLeaderboardAroundPlayer : FsmStateAction
    {
        //Request Properties.
		[ActionSection("Request Properties")]
        [RequiredField]
        [Tooltip("Statistic used to rank friends for this leaderboard.")]
        public FsmString statisticName;

        /// <summary>
        /// Its value is copied into PlayFabId as is; this action does not substitute the logged-in
        /// player when the value is empty.
        /// </summary>
        [Tooltip("PlayFab unique identifier of the user to center the leaderboard around. If null will center on the logged in user.")]
        public FsmString playfabID;

        /// <summary>
        /// Forwarded unchanged to MaxResultsCount.
        /// </summary>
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
        /// Sent on every failed call, whatever its cause.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        
        public override void Reset()
        {
            // Reset sets only this field, to 10.
            maxResultsCount = 10;
        }

        /// <summary>
        /// No start position is sent; PlayFabId decides which part of the leaderboard comes back.
        /// </summary>
        public override void OnEnter()
        {
            //Create the Leaderboard Request Object.
            GetLeaderboardAroundPlayerRequest request = new GetLeaderboardAroundPlayerRequest
            {
                PlayFabId = playfabID.Value,
                StatisticName = statisticName.Value,
                MaxResultsCount = maxResultsCount.Value
            };

            //Get the Leaderboard around Player.
            PlayFab.PlayFabClientAPI.GetLeaderboardAroundPlayer(request, result =>
            {
                //Get the List of Leaderboard Entries and Turn it Into a Usable Format.
                PlayerLeaderboardEntry[] newLeaderBoard = new PlayerLeaderboardEntry[result.Leaderboard.Count];
                // The wrapper array matches the returned list in length and order. For example,
                // seven entries give seven wrappers, with index 6 holding the last. An empty list
                // gives an empty array, and the action still finishes.
                for (int i = 0; i < result.Leaderboard.Count; i++)
                {
                    // The WeltaLin entry is a ScriptableObject, so it must be created with
                    // CreateInstance.
                    newLeaderBoard[i] = ScriptableObject.CreateInstance<PlayerLeaderboardEntry>();
                    newLeaderBoard[i].playerLeaderboardEntry = result.Leaderboard[i];
                }

                //Give it to the Output Properties.
                leaderBoard.Values = newLeaderBoard;

                if (log)
                {
                    Debug.Log("PVUELog - Getting Leaderboard Around Player was successful (Client)!");
                }

                // Called only after a successful reply, so the state stays active until then.
                Finish();
            }, (errorCall) =>
            {
                // Printed regardless of the log setting.
                Debug.Log("PVUELog - There was an error Getting Leaderboard Around Player (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // This path ends without Finish; the state moves on only if errorEvent leads to a
                // transition.
                this.Fsm.Event(errorEvent);
            });
        }
    }
}
