/*
 * Signs a player into PlayFab with a Kongregate user id and auth ticket, as a PlayMaker state
 * action. Entering the state sets the static title id, builds the request from both Kongregate
 * values and createAccount, and sends it asynchronously. The success callback copies the session
 * ticket, player id, ad-tracking flag and last login time into FSM variables, fires newAccount or
 * existingAccount, and finishes. The error callback records the error and fires errorEvent.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Signs the user into the PlayFab account using user name.")]
	public class PVUEActionsClientLoginWithKongregate : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
		public FsmString titleID;

		/// <summary>
		/// Held as a string even though it is numeric, and sent as-is without parsing.
		/// </summary>
		[RequiredField]
		[Tooltip("Numeric user ID assigned by Kongregate.")]
		public FsmString kongregateID;

		[RequiredField]
		[Tooltip("Token issued by Kongregate's client API for the user.")]
		public FsmString authTicket;

		/// <summary>
		/// When false and this Kongregate id has no linked account, the login fails through the
		/// error callback.
		/// </summary>
		[Tooltip("Automatically create a PlayFab account if one is not currently linked to this Steam account.")]
		public FsmBool createAccount;

		/// <summary>
		/// Set only by the success callback, so earlier values survive a failed login.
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
		/// OnEnter only starts the request; the state keeps running until one of the callbacks
		/// arrives.
		/// </summary>
		public override void OnEnter()
		{
			//PlayFab Settings
			PlayFabSettings.TitleId = titleID.Value;

			//Logging In With Kongregate
			var kongregate_request = new LoginWithKongregateRequest
			{
				TitleId = titleID.Value,
				KongregateId = kongregateID.Value,
				AuthTicket = authTicket.Value,
				CreateAccount = createAccount.Value,
			}; 
			
			//Allows P-VUE to send Kongregate Message
			PlayFabClientAPI.LoginWithKongregate(kongregate_request, result => 
			{
				playFabId.Value = result.PlayFabId;
				sessionTicket.Value = result.SessionTicket;
				userSettingsAdTracking.Value = result.SettingsForUser.NeedsAttribution;
				// Stored via ToString, so the text follows the runtime culture.
				lastLoginTime.Value = result.LastLoginTime.ToString();
				
				if (log) Debug.Log("PVUELog - Logging In With Kongregate was successful (Client)!");

				// True only when this call created the account; a repeat login with the same
				// Kongregate id takes the existing branch.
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
				
				// Called only on success, after the event is sent.
				Finish();
				
			}, errorCall => {
				// Always logged; the error path fires errorEvent and leaves the action unfinished.
				Debug.Log("PVUELog - There was an error Logging In With Kongregate (Client)! The error is: " + "'" + errorCall.Error + "'" + "!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				
			});
		}
	}
}
