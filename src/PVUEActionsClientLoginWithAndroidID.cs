/*
 * Signs a player into PlayFab with the device's unique identifier sent as the Android device id,
 * as a PlayMaker state action. Entering the state sets the process-wide title id, builds the
 * request from the inspector fields plus SystemInfo.deviceUniqueIdentifier, and sends it
 * asynchronously. The success callback copies the session ticket, player id, ad-tracking flag and
 * last login time into FSM variables, fires newAccount or existingAccount, then finishes. The
 * error callback stores the error text and fires errorEvent.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Signs the user in using the Android device identifier.")]
	public class PVUEActionsClientLoginWithAndroidID : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
		public FsmString titleID;

		[Tooltip("Specific Operating System version for the user's device.")]
		public FsmString oSVersion;

		[Tooltip("Specific model of the user's device.")]
		public FsmString androidDeviceModel;

		/// <summary>
		/// Sent as CreateAccount; when false and no account is linked to this device id, the
		/// backend answers through the error callback instead of creating one.
		/// </summary>
		[Tooltip("Automatically create a PlayFab account if one is not currently linked to this Steam account.")]
		public FsmBool createAccount;

		/// <summary>
		/// These outputs are written only in the success callback, so after a failed login they
		/// keep whatever values they held before.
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
		/// Gates only the success-path messages; the error message is always logged.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when the Account is new.")]
		public FsmEvent newAccount;

		[Tooltip("Fire this event when the Account is already existing.")]
		public FsmEvent existingAccount;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		/// <summary>
		/// PlayFabSettings.TitleId is static, so the value set here stays in force for every later
		/// PlayFab call until another action overwrites it.
		/// </summary>
		public override void OnEnter()
		{
			//PlayFab Settings
			PlayFabSettings.TitleId = titleID.Value;
			
			//Android ID Request
			var android_ID_request = new LoginWithAndroidDeviceIDRequest
			{
				TitleId = titleID.Value,
				AndroidDeviceId = SystemInfo.deviceUniqueIdentifier,
				OS = oSVersion.Value,
				AndroidDevice = androidDeviceModel.Value,
				CreateAccount = createAccount.Value,
			}; 
			
			//Allows P-VUE to send Android ID
			PlayFabClientAPI.LoginWithAndroidDeviceID(android_ID_request, result => 
			{
				playFabId.Value = result.PlayFabId;
				sessionTicket.Value = result.SessionTicket;
				userSettingsAdTracking.Value = result.SettingsForUser.NeedsAttribution;
				// Stored as text through ToString, so its format follows the runtime's culture
				// settings rather than a fixed pattern.
				lastLoginTime.Value = result.LastLoginTime.ToString();
				
				if (log) Debug.Log("PVUELog - Logging In With Android ID was successful (Client)!");

				// NewlyCreated is true only when this call created the account, for example on a
				// first launch with createAccount on; entering again on the same device takes the
				// existing branch.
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
				
				// Finish runs after the event is sent, so the action is marked done only on
				// success.
				Finish();
				
			}, errorCall => {
				// The error path sets error and fires errorEvent but never calls Finish.
				Debug.Log("PVUELog - There was an error Logging In With Android ID (Client)! The error is: " + "'" + errorCall.Error + "'" + "!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				
			});
			
		}

	}
	
}
