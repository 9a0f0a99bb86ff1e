/*
 * Refreshes the heartbeat of one game server instance through the PlayFab server API. OnEnter
 * sends the lobby ID; success calls Finish, and failure stores the error text and fires
 * errorEvent. Each entry into the state sends exactly one heartbeat, and nothing here repeats it.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Set the state of the indicated Game Server Instance. Also update the heartbeat for the instance.")]
	public class PVUEActionsServerRefreshGameServerInstanceHeartbeat : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier of the Game Server Instance for which the heartbeat is updated.")]
		public FsmString lobbyID;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			var data = new RefreshGameServerInstanceHeartbeatRequest();
			data.LobbyId = lobbyID.Value;
			// The request carries only the lobby ID, and the response is not read.
			PlayFabServerAPI.RefreshGameServerInstanceHeartbeat(data, result =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Refreshing Game Server Instance Heartbeat was successful (Server)!");
				}
				Finish();
			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Refreshing Game Server Instance Heartbeat (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event (errorEvent);
			});
		}
	}
}
