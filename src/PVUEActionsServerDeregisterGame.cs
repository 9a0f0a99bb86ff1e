/*
 * Tells the PlayFab matchmaker that a game server instance, identified by its lobby ID, has been
 * removed. OnEnter sends the ID in a DeregisterGame request. Success calls Finish, while failure
 * logs, stores the error text and fires errorEvent so the state machine can react.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Inform the matchmaker that a Game Server Instance is removed.")]
	public class PVUEActionsServerDeregisterGame : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier for the Game Server Instance that is being deregistered.")]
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
			var data = new DeregisterGameRequest();
			data.LobbyId = lobbyID.Value;
			// The action stays running until a callback fires, and the response holds nothing the
			// action reads.
			PlayFabServerAPI.DeregisterGame(data, result =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Deregistering Game was successful (Server)!");
				}
				Finish();
			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Deregistering Game (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event (errorEvent);
			});
		}
	}
}
