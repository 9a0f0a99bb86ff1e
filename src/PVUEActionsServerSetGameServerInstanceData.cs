/*
 * Stores a custom data string on one game server instance through the PlayFab server API. OnEnter
 * sends the lobby ID and the string in a SetGameServerInstanceData request; success calls Finish,
 * and failure logs, stores the error text and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Sets the custom data of the indicated Game Server Instance.")]
	public class PVUEActionsServerSetGameServerInstanceData : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier of the Game Instance to be updated.")]
		public FsmString lobbyID;
		
		[RequiredField]
		[Tooltip("Custom data to set for the specified game server instance.")]
		public FsmString gameServerData;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			var data = new SetGameServerInstanceDataRequest();
			data.LobbyId = lobbyID.Value;
			// The string is sent as it is, so any formatting inside it is up to the states that
			// fill gameServerData.
			data.GameServerData = gameServerData.Value;
			// Only the callbacks end the action, so the state stays active until one of them
			// fires.
			PlayFabServerAPI.SetGameServerInstanceData(data, result =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Setting Game Server Instance Data was successful (Server)!");
				}
				Finish();
			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Setting Game Server Instance Data (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event (errorEvent);
			});
		}
	}
}
