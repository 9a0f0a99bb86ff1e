/*
 * Signs a player into PlayFab with an email address and password, as a PlayMaker state action.
 * Entering the state sets the static title id, sends the credentials asynchronously, and leaves
 * the state running until a callback fires. On success the session ticket, player id, ad-tracking
 * flag and last login time are copied into FSM variables, newAccount or existingAccount is fired,
 * and the action finishes. On failure the error text goes to error and errorEvent fires.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Signs the user into the PlayFab account using email address.")]
	public class PVUEActionsClientLoginWithEmailAddress : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
		public FsmString titleID;

		[RequiredField]
		[Tooltip("User email address attached to their account.")]
		public FsmString email;

		[RequiredField]
		[Tooltip("Password for the PlayFab account (6-30 characters).")]
		public FsmString password;

		/// <summary>
		/// Filled only by the success callback, so these keep their old values when the login
		/// fails.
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

		/// <summary>
		/// Controls only the success messages; errors are always logged.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when the Account is new.")]
		public FsmEvent newAccount;

		[Tooltip("Fire this event when the Account is already existing.")]
		public FsmEvent existingAccount;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			//PlayFab Settings
			PlayFabSettings.TitleId = titleID.Value;
			
			//Logging With Email Address Request
			var email_Request = new LoginWithEmailAddressRequest
			{
				TitleId = titleID.Value,
				Email = email.Value,	
				Password = password.Value,
			}; 
			
			//Allows P-VUE to send Email Address Request
			PlayFabClientAPI.LoginWithEmailAddress(email_Request, result => 
			{
				playFabId.Value = result.PlayFabId;
				sessionTicket.Value = result.SessionTicket;
				userSettingsAdTracking.Value = result.SettingsForUser.NeedsAttribution;
				// ToString output follows the runtime culture, so the stored string's format
				// varies between machines.
				lastLoginTime.Value = result.LastLoginTime.ToString();
				
				if (log) Debug.Log("PVUELog - Logging In With Email Address was successful (Client)!");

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
				
				// Called only on success, after the chosen event has been sent.
				Finish();
				
			}, errorCall => {
				// Runs instead of the success callback; it stores the error and fires errorEvent
				// without calling Finish.
				Debug.Log("PVUELog - There was an error Logging In With Email Address (Client)! The error is: " + "'" + errorCall.Error + "'" + "!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				
			});
			
		}

	}
	
}
