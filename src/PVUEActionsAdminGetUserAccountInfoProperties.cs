/*
 * Unpacks one PlayFab admin UserAccountInfo, reached through the object held in an FSM variable,
 * into a flat set of string and bool variables. Core account fields and the title block are always
 * read. Each optional linked-account block is copied only when it is present. Timestamps, enums
 * and similar values become text through ToString, and a success message is logged when log is on.
 */
using UnityEngine;
using PlayFab;
using HutongGames.PlayMaker;
using WeltaLin.AdminModels;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Adds playfab username/password auth to an existing semi-anonymous account created via a 3rd party auth method.")]
	public class PVUEActionsAdminGetUserAccountInfoProperties : FsmStateAction
	{
        /// <summary>
        /// Set by an earlier action to the account object to unpack; OnEnter only reads this
        /// variable and never replaces it.
        /// </summary>
        [ActionSection("Request Properties")]
		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(UserAccountInfo))]
		[Tooltip("Flags for which pieces of info to return for the user.")]
		public FsmObject userInfo;
		
		[ActionSection("Response Properties")]
		[Tooltip("Unique identifier for the user account. (Read Only)")]
		public FsmString playFabID;
		/// <summary>
		/// Timestamp outputs here are strings produced by ToString on the model values, so they
		/// suit display, not date arithmetic.
		/// </summary>
		[Tooltip("Timestamp indicating when the user account was created. (Read Only)")]
		public FsmString created;
		[Tooltip("User account name in the PlayFab service. (Read Only)")]
		public FsmString userName;
		
		/// <summary>
		/// The six titleInfo outputs all come from the model's TitleInfo block.
		/// </summary>
		[Tooltip("Title-specific information for the user account. Name of the user, as it is displayed in-game. (Read Only)")]
		public FsmString titleInfoDisplayName;
		[Tooltip("Title-specific information for the user account. Source by which the user first joined the game, if known. (Read Only)")]
		public FsmString titleInfoOrigination;
		[Tooltip("Title-specific information for the user account. Timestamp indicating when the user was first associated with this game (this can differ significantly from when the user first registered with PlayFab). (Read Only)")]
		public FsmString titleInfoCreated;
		[Tooltip("Title-specific information for the user account. Timestamp indicating when the user first signed into this game (this can differ from the Created timestamp, as other events, such as issuing a beta key to the user, can associate the title to the user). (Read Only)")]
		public FsmString titleInfoFirstLogin;
		[Tooltip("Timestamp for the last user login for this title. (Read Only)")]
		public FsmString titleInfoLastLogin;
		[Tooltip("Boolean indicating whether or not the user is currently banned for a title. (Read Only)")]
		public FsmBool titleInfoIsBanned;
		
		[Tooltip("Personal information for the user which is considered more sensitive. This is Email. (Read Only)")]
		public FsmString privateInfoEmail;
		
		[Tooltip("User Facebook information, if a Facebook account has been linked. Facebook identifier. (Read Only)")]
		public FsmString facebookInfoID;
		[Tooltip("User Facebook information, if a Facebook account has been linked. Facebook full name. (Read Only)")]
		public FsmString facebookInfoName;
		
		[Tooltip("User Steam information, if a Steam account has been linked. Steam identifier. (Read Only)")]
		public FsmString steamInfoID;
		[Tooltip("User Steam information, if a Steam account has been linked. The country in which the player resides, from Steam data. (Read Only)")]
		public FsmString steamInfoCountry;
		[Tooltip("User Steam information, if a Steam account has been linked. Currency type set in the user Steam account. (Read Only)")]
		public FsmString steamInfoCurrency;
		[Tooltip("User Steam information, if a Steam account has been linked. What stage of game ownership the user is listed as being in, from Steam. (Read Only)")]
		public FsmString steamInfoActivation;
		
		[Tooltip("User Gamecenter information, if a Gamecenter account has been linked. Gamecenter identifier. (Read Only)")]
		public FsmString gameCenterInfoID;
		
		/// <summary>
		/// The iOS and Android device ids each come from their own block, so a user linked on one
		/// platform leaves the other id unchanged.
		/// </summary>
		[Tooltip("User iOS device information, if an iOS device has been linked. iOS device ID. (Read Only)")]
		public FsmString iOSInfoDeviceID;
		
		[Tooltip("User Android device information, if an Android device has been linked. Android device ID. (Read Only)")]
		public FsmString androidInfoDeviceID;
		
		[Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate ID. (Read Only)")]
		public FsmString kongregateInfoID;
		[Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate Username. (Read Only)")]
		public FsmString kongregateInfoName;
		
		/// <summary>
		/// Twitch id and user name are filled together, and only when TwitchInfo exists.
		/// </summary>
		[Tooltip("User Twitch account information, if a Twitch account has been linked. Twitch ID. (Read Only)")]
		public FsmString twitchID;
		[Tooltip("User Twitch account information, if a Twitch account has been linked. Twitch User Name. (Read Only)")]
		public FsmString twitchUsername;
		
		[Tooltip("User PSN account information, if a PSN account has been linked. PSN account ID. (Read Only)")]
		public FsmString PSNInfoAccountID;
		[Tooltip("User PSN account information, if a PSN account has been linked. PSN online ID. (Read Only)")]
		public FsmString PSNInfoOnlineID;
		
		/// <summary>
		/// The four Google outputs come from one block, so they are either all refreshed or all
		/// left as they were.
		/// </summary>
		[Tooltip("User Google account information, if a Google account has been linked. Google ID. (Read Only)")]
		public FsmString googleInfoID;
		[Tooltip("User Google account information, if a Google account has been linked. Email address of the Google account. (Read Only)")]
		public FsmString googleInfoEmail;
		[Tooltip("User Google account information, if a Google account has been linked. Locale of the Google account. (Read Only)")]
		public FsmString googleInfoLocale;
		[Tooltip("User Google account information, if a Google account has been linked. Gender information of the Google account. (Read Only)")]
		public FsmString googleInfoGender;
		
		[Tooltip("User XBox account information, if a XBox account has been linked. XBox user ID. (Read Only)")]
		public FsmString XBOXInfoID;
		
		[Tooltip("Custom ID information, if a custom ID has been assigned. Custom ID. (Read Only)")]
		public FsmString customIDInfoID;
		
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;


        /// <summary>
        /// OnEnter reads the account object, then the core fields, then each block in turn; an
        /// exception at any step leaves the later outputs holding whatever they held before.
        /// </summary>
        public override void OnEnter ()
		{
			//get the PlayFab User Account Info variables
			UserAccountInfo userAcctInfo = userInfo.Value as UserAccountInfo;
			if(userAcctInfo == null || userAcctInfo.userAccountInfo == null || userAcctInfo.userAccountInfo.TitleInfo == null)
			{
				error.Value = "User Account Info is missing or has no title info.";
				Fsm.Event(errorEvent);
				return;
			}
			PlayFab.AdminModels.UserAccountInfo userAcctInfoI = userAcctInfo.userAccountInfo;
			
			//fill in the User Account Info variables
			playFabID.Value = userAcctInfoI.PlayFabId;
			created.Value = userAcctInfoI.Created.ToString();
			userName.Value = userAcctInfoI.Username;
			
			// TitleInfo was checked above, so the model carries title info at this point.
			titleInfoDisplayName.Value = userAcctInfoI.TitleInfo.DisplayName;
			titleInfoOrigination.Value = userAcctInfoI.TitleInfo.Origination.ToString();
			titleInfoCreated.Value = userAcctInfoI.TitleInfo.Created.ToString();
			titleInfoFirstLogin.Value = userAcctInfoI.TitleInfo.FirstLogin.ToString();
			titleInfoLastLogin.Value = userAcctInfoI.TitleInfo.LastLogin.ToString();
			// isBanned is unwrapped with a default of false when unset; the FSM
			// receives a plain bool.
			titleInfoIsBanned.Value = userAcctInfoI.TitleInfo.isBanned.GetValueOrDefault();
			
			// Each block from here on is written only when it exists. All of their variables are
			// cleared first, so a null block leaves its variables empty.
			privateInfoEmail.Value = "";
			facebookInfoID.Value = "";
			facebookInfoName.Value = "";
			steamInfoID.Value = "";
			steamInfoCountry.Value = "";
			steamInfoCurrency.Value = "";
			steamInfoActivation.Value = "";
			gameCenterInfoID.Value = "";
			iOSInfoDeviceID.Value = "";
			androidInfoDeviceID.Value = "";
			kongregateInfoID.Value = "";
			kongregateInfoName.Value = "";
			twitchID.Value = "";
			twitchUsername.Value = "";
			PSNInfoAccountID.Value = "";
			PSNInfoOnlineID.Value = "";
			googleInfoID.Value = "";
			googleInfoEmail.Value = "";
			googleInfoGender.Value = "";
			googleInfoLocale.Value = "";
			XBOXInfoID.Value = "";
			customIDInfoID.Value = "";

			if(userAcctInfoI.PrivateInfo != null)
			{
				privateInfoEmail.Value = userAcctInfoI.PrivateInfo.Email;
			}

			if(userAcctInfoI.FacebookInfo != null)
			{
				facebookInfoID.Value = userAcctInfoI.FacebookInfo.FacebookId;
				facebookInfoName.Value = userAcctInfoI.FacebookInfo.FullName;
			}
			
			// SteamCountry is copied as given, while SteamCurrency and SteamActivationStatus are
			// converted with ToString.
			if(userAcctInfoI.SteamInfo != null)
			{
				steamInfoID.Value = userAcctInfoI.SteamInfo.SteamId;
				steamInfoCountry.Value = userAcctInfoI.SteamInfo.SteamCountry;
				steamInfoCurrency.Value = userAcctInfoI.SteamInfo.SteamCurrency.ToString();
				steamInfoActivation.Value = userAcctInfoI.SteamInfo.SteamActivationStatus.ToString();
			}

			if(userAcctInfoI.GameCenterInfo != null)
			{
				gameCenterInfoID.Value = userAcctInfoI.GameCenterInfo.GameCenterId;
			}
			
			if(userAcctInfoI.IosDeviceInfo != null)
			{
				iOSInfoDeviceID.Value = userAcctInfoI.IosDeviceInfo.IosDeviceId;
			}
			
			if(userAcctInfoI.AndroidDeviceInfo != null)
			{
				androidInfoDeviceID.Value = userAcctInfoI.AndroidDeviceInfo.AndroidDeviceId;
			}

			if(userAcctInfoI.KongregateInfo != null)
			{
				kongregateInfoID.Value = userAcctInfoI.KongregateInfo.KongregateId;
				kongregateInfoName.Value = userAcctInfoI.KongregateInfo.KongregateName;
			}

			if(userAcctInfoI.TwitchInfo != null)
			{
				twitchID.Value = userAcctInfoI.TwitchInfo.TwitchId;
				twitchUsername.Value = userAcctInfoI.TwitchInfo.TwitchUserName;
			}

			if(userAcctInfoI.PsnInfo != null)
			{
				PSNInfoAccountID.Value = userAcctInfoI.PsnInfo.PsnAccountId;
				PSNInfoOnlineID.Value = userAcctInfoI.PsnInfo.PsnOnlineId;
			}

			// Gender is assigned before locale, the reverse of the field order; the order has no
			// effect, since each assignment is independent.
			if(userAcctInfoI.GoogleInfo != null)
			{
				googleInfoID.Value = userAcctInfoI.GoogleInfo.GoogleId;
				googleInfoEmail.Value = userAcctInfoI.GoogleInfo.GoogleEmail;
				googleInfoGender.Value = userAcctInfoI.GoogleInfo.GoogleGender;
				googleInfoLocale.Value = userAcctInfoI.GoogleInfo.GoogleLocale;
			}

			if(userAcctInfoI.XboxInfo != null)
			{
				XBOXInfoID.Value = userAcctInfoI.XboxInfo.XboxUserId;
			}

			if(userAcctInfoI.CustomIdInfo != null)
			{
				customIDInfoID.Value = userAcctInfoI.CustomIdInfo.CustomId;
			}

			// Logging runs only when every earlier step finished without throwing, and the message
			// does not report which linked blocks were found.
			if(log)
				Debug.Log("PVUELog - Getting User Account Info Properties was successful (Client)!");
			Finish();
		}
	}
}
