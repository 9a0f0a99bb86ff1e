/*
 * Signs a player into PlayFab with the device's unique identifier sent as an iOS device id, as a
 * PlayMaker state action. Entering the state sets the static title id, fills the request from
 * SystemInfo.deviceUniqueIdentifier and the OS and model fields, and sends it asynchronously. On
 * success the session ticket, player id, ad-tracking flag and last login time are copied out,
 * newAccount or existingAccount is fired, and the action finishes; on failure the error text is
 * stored and errorEvent fires.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
	[Tooltip("Signs the user in using the vendor-specific iOS device identifier.")]
	public class PVUEActionsClientLoginWithIOSID : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[RequiredField]
		[Tooltip("The Title Id of the Game (Get from Playfab Game Manager).")]
		public FsmString titleID;

		/// <summary>
		/// Both descriptive fields are sent as given; neither is filled in automatically from the
		/// device.
		/// </summary>
		[Tooltip("Specific Operating System version for the user's device.")]
		public FsmString oSVersion;

		[Tooltip("Specific model of the user's device.")]
		public FsmString iOSDeviceModel;

		/// <summary>
		/// When false and this device id is unlinked, the reply arrives through the error callback.
		/// </summary>
		[Tooltip("Automatically create a PlayFab account if one is not currently linked to this Steam account.")]
		public FsmBool createAccount;

		/// <summary>
		/// Written only in the success callback; a failed login leaves their previous values.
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
		/// The request is asynchronous, so the state stays active after OnEnter returns until a
		/// callback fires.
		/// </summary>
		public override void OnEnter()
		{
			//PlayFab Settings
			PlayFabSettings.TitleId = titleID.Value;
			
			//iOS ID Request
			var iOS_ID_request = new LoginWithIOSDeviceIDRequest
			{
				TitleId = titleID.Value,
				DeviceId = SystemInfo.deviceUniqueIdentifier,
				OS = oSVersion.Value,
				DeviceModel = iOSDeviceModel.Value,
				CreateAccount = createAccount.Value,
			}; 
			
			//Allows P-VUE to send iOS ID
			PlayFabClientAPI.LoginWithIOSDeviceID(iOS_ID_request, result => 
			{
				playFabId.Value = result.PlayFabId;
				sessionTicket.Value = result.SessionTicket;
				userSettingsAdTracking.Value = result.SettingsForUser.NeedsAttribution;
				// The ToString result follows the runtime culture, so the stored format varies by
				// machine.
				lastLoginTime.Value = result.LastLoginTime.ToString();
				
				if (log) Debug.Log("PVUELog - Logging In With iOS ID was successful (Client)!");

				// True only for the login that created the account, such as a first run with
				// createAccount on; later runs on the same device take the existing branch.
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
				
				// Reached only on success, after the event is sent.
				Finish();
				
			}, errorCall => {
				// Logged regardless of log; stores the error and fires errorEvent, with no Finish
				// call.
				Debug.Log("PVUELog - There was an error Logging In With iOS ID (Client)! The error is: " + "'" + errorCall.Error + "'" + "!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
				
			});
			
		}

	}
	
}
