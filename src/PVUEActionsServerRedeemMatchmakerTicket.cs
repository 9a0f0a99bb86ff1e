/*
 * Checks a matchmaker ticket that a player presented to a game server instance and exposes the
 * outcome to the state machine. OnEnter sends the ticket and the lobby ID to
 * RedeemMatchmakerTicket. On success it stores the validity flag, wraps the returned account info
 * in a new UserAccountInfo ScriptableObject held by userInfo, and calls Finish. On failure it
 * stores the error text and fires errorEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
	[Tooltip("Validates a Game Server session ticket and returns details about the user.")]
	public class PVUEActionsServerRedeemMatchmakerTicket : FsmStateAction
	{
		[ActionSection("Request Properties")]
		[RequiredField]
		[Tooltip("Server authorization ticket passed back from a call to Matchmake or StartGame..")]
		public FsmString ticket;
		
		[RequiredField]
		[Tooltip("Unique identifier of the Game Server Instance that is asking for validation of the authorization ticket.")]
		public FsmString lobbyID;
		
		[ActionSection("Response Properties")]
		[Tooltip("Boolean indicating whether the ticket was validated by the PlayFab service.")]
		public FsmBool ticketIsValid;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("User account information for the user validated.")]
		[ObjectType(typeof(WeltaLin.ServerModels.UserAccountInfo))]
		public FsmObject userInfo;

		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		public override void OnEnter()
		{
			var data = new RedeemMatchmakerTicketRequest();
			data.Ticket = ticket.Value;
			data.LobbyId = lobbyID.Value;
			PlayFabServerAPI.RedeemMatchmakerTicket(data, result =>
			{
				// A successful call can still report an invalid ticket, so later states should
				// branch on ticketIsValid rather than on reaching Finish.
				ticketIsValid.Value = result.TicketIsValid;
				// FsmObject holds Unity objects, so the SDK account record is wrapped in a
				// ScriptableObject; each success makes a new instance that replaces the one
				// userInfo held.
				WeltaLin.ServerModels.UserAccountInfo user = ScriptableObject.CreateInstance<WeltaLin.ServerModels.UserAccountInfo>();
				user.userAccountInfo = result.UserInfo;
				userInfo.Value = user;
				if (log)
				{
					Debug.Log("PVUELog - Redeeming Matchmaker Ticket was successful!");
				}
				Finish();
			}, errorCall =>
			{
				Debug.Log("PVUELog - There was an error Redeeming Matchmaker Ticket! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event (errorEvent);
			});
		}
	}
}
