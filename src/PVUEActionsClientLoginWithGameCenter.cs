/*
 * Signs a player into PlayFab with a Game Center player id, as a PlayMaker state action. Entering
 * the state sets the static title id and sends the request asynchronously. The success callback
 * copies the session ticket, player id, ad-tracking flag and last login time into FSM variables,
 * fires newAccount or existingAccount according to NewlyCreated, and finishes. The error callback
 * records the error and fires errorEvent.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Signs the user in using an iOS Game Center player identifier.")]
	public class PVUEActionsClientLoginWithGameCenter : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
		public FsmString titleID;

		/// <summary>
		/// Passed through as PlayerId; this action performs no Game Center sign-in of its own.
		/// </summary>
		[RequiredField]
		[Tooltip("Unique Game Center player id.")]
		public FsmString playerID;

		/// <summary>
		/// When false and the id is not yet linked, the backend reports an error rather than
		/// creating an account.
		/// </summary>
		[Tooltip("Automatically create a PlayFab account if one is not currently linked to this Steam account.")]
		public FsmBool createAccount;

		/// <summary>
		/// Assigned only on success, so a failed login leaves these variables as they were.
		/// </summary>
		[ActionSection("Response Properties")]

		[Tooltip("Unique token authorizing the user and game at the server level, for the current session. (Read Only)")]
		public FsmString sessionTicket;

		[Tooltip("Player's unique PlayFabId. (Read Only)")]
		public FsmString playFabId;

		[Tooltip("Provides the last login time of the player. If there was no previous login, then it's DateTime.MinValue. (Read Only)")]
		public FsmString lastLoginTime;

		[Tooltip("Set whether this player is eligible for ad tracking. (Read Only)")]
		public FsmBool userSettingsAdTracking;

		[ActionSection("Miscellaneous Properties")]

		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when the Account is new.")]
		public FsmEvent newAccount;

		[Tooltip("Fire this event when the Account is already existing.")]
		public FsmEvent existingAccount;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		/// <summary>
		/// The title id is set before the request because it lives in static SDK settings shared by
		/// every later PlayFab call.
		/// </summary>
		public override void OnEnter()
		{
			//PlayFab Settings
			PlayFabSettings.TitleId = titleID.Value;
			
			//Logging With GameCenter Request
			var gameCenter_Request = new LoginWithGameCenterRequest
			{
				TitleId = titleID.Value,
				PlayerId = playerID.Value,
				CreateAccount = createAccount.Value,
			}; 
			
			//Allows P-VUE to send GameCenter Request
			PlayFabClientAPI.LoginWithGameCenter(gameCenter_Request, result => 
			{
				playFabId.Value = result.PlayFabId;
				sessionTicket.Value = result.SessionTicket;
				userSettingsAdTracking.Value = result.SettingsForUser.NeedsAttribution;
				// Converted with ToString, so its format depends on the runtime culture.
				lastLoginTime.Value = result.LastLoginTime.ToString();
				
				if (log) Debug.Log("PVUELog - Logging In With GameCenter was successful (Client)!");

				// True only when this call made the account; entering again with the same player
				// id takes the existing branch.
				if (result.NewlyCreated)
				{
					if (log) Debug.Log("PVUELog - This is a new account!");	
					Fsm.Event(newAccount);
				} 

				else
				{
					if (log) Debug.Log("PVUELog - This is an existing account!");
					Fsm.Event(existingAccount);
				}
				
				// Runs after the event, and only on the success path.
				Finish();
				
			}, errorCall => {
				// Always logged; sets error and fires errorEvent without calling Finish.
				Debug.Log("PVUELog - There was an error Logging In With GameCenter (Client)! The error is: " + "'" + errorCall.Error + "'" + "!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				
			});
			
		}

	}
	
}
