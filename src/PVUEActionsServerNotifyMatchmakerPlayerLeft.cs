/*
 * Informs the PlayFab matchmaker that a player has left a game server instance and reports the
 * player's resulting state. OnEnter sends the lobby ID and the player ID. On success the returned
 * player state is written as text into playerState before Finish; on failure the error text is
 * stored and errorEvent is fired.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Informs the PlayFab match-making service that the user specified has left the Game Server Instance.")]
	public class PVUEActionsServerNotifyMatchmakerPlayerLeft : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier of the Game Instance the user is leaving.")]
		public FsmString lobbyID;
		
		[RequiredField]
		[Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
		public FsmString playfabID;

		[ActionSection("Response Properties")]
		[Tooltip("Unique identifier of the lobby.")]
		public FsmString playerState;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			var data = new NotifyMatchmakerPlayerLeftRequest();
			data.LobbyId = lobbyID.Value;
			data.PlayFabId = playfabID.Value;
			PlayFabServerAPI.NotifyMatchmakerPlayerLeft(data, result =>
			{
				// The returned state is turned into text with ToString so it fits the FSM string
				// variable and can be compared in later states.
				playerState.Value = result.PlayerState.ToString();
				if (log)
				{
					Debug.Log("PVUELog - Notifying Matchmaker Player Left was successful!");
				}
				Finish();
			}, errorCall =>
			{
				// Error logging here ignores the log flag; only the success message depends on it.
				Debug.Log("PVUELog - There was an error Notifying Matchmaker Player Left! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event (errorEvent);
			});
		}
	}
}
