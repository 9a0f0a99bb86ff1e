/*
 * Signs a player into PlayFab with a PlayFab username and password, as a PlayMaker state action.
 * Entering the state sets the static title id, sends the credentials asynchronously, and keeps the
 * state active until a callback runs. On success the session ticket, player id, ad-tracking flag
 * and last login time are written to FSM variables, newAccount or existingAccount fires, and the
 * action finishes. On failure the error text is stored and errorEvent fires.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Signs the user into the PlayFab account using user name.")]
	public class PVUEActionsClientLoginWithPlayFab : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
		public FsmString titleID;

		[RequiredField]
		[Tooltip("PlayFab username for the account.")]
		public FsmString userName;

		[RequiredField]
		[Tooltip("Password for the PlayFab account (6-30 characters).")]
		public FsmString password;

		/// <summary>
		/// Only the success callback assigns these, so a failed login leaves them unchanged.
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
		/// Gates only the success messages; the error message is logged unconditionally.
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
			
			// The request carries no CreateAccount value, so whether the branch below fires
			// newAccount depends entirely on the backend's NewlyCreated flag.
			var playFabUserName_request = new LoginWithPlayFabRequest
			{
				TitleId = titleID.Value,
				Username = userName.Value,	
				Password = password.Value
			}; 
			
			//Allows P-VUE to send PlayFab User Name
			PlayFabClientAPI.LoginWithPlayFab(playFabUserName_request, result => 
			{
				playFabId.Value = result.PlayFabId;
				sessionTicket.Value = result.SessionTicket;
				userSettingsAdTracking.Value = result.SettingsForUser.NeedsAttribution;
				// ToString output depends on the runtime culture, so the stored format is not
				// fixed.
				lastLoginTime.Value = result.LastLoginTime.ToString();
				
				if (log) Debug.Log("PVUELog - Logging In With Playfab was successful (Client)!");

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
				
				// Runs only on success, after the event has been sent.
				Finish();
				
			}, errorCall => {
				// Stores the error and fires errorEvent; this path does not call Finish.
				Debug.Log("PVUELog - There was an error Logging In With Playfab (Client)! The error is: " + "'" + errorCall.Error + "'" + "!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				
			});
		}
	}
}
