/*
 * Sets the state of one game server instance through the PlayFab server API. OnEnter sends the
 * lobby ID and the chosen GameInstanceState in a SetGameServerInstanceState request; success calls
 * Finish, and failure logs, stores the error text and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Sets the state of the indicated Game Server Instance.")]
	public class PVUEActionsServerSetGameServerInstanceState : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Unique identifier of the Game Instance to be updated.")]
		public FsmString lobbyID;
		
		/// <summary>
		/// state is a plain field rather than an FSM variable, so its value is fixed in the
		/// inspector and each different target state needs its own action.
		/// </summary>
		[RequiredField]
		[Tooltip("State to set for the specified game server instance.")]
		public GameInstanceState state;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			var data = new SetGameServerInstanceStateRequest();
			data.LobbyId = lobbyID.Value;
			data.State = state;
			PlayFabServerAPI.SetGameServerInstanceState(data, result =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Setting Game Server Instance State was successful (Server)!");
				}
				Finish();
			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Setting Game Server Instance State (Server)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event (errorEvent);
			});
		}
	}
}
