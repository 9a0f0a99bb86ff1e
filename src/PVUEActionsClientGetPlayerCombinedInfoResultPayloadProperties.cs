/*
 * Sends one GetPlayerCombinedInfo request through the PlayFab client API and copies every part of
 * the reply into this action's FSM variables. OnEnter builds the request from the optional key
 * arrays and the five get flags, starts the call and returns at once; all the writing happens
 * later in one of the two callbacks. On success, TheResults fills the account and linked-platform
 * strings first, then the callback turns each payload list or dictionary into output arrays,
 * wrapping SDK objects in new ScriptableObjects, and calls Finish. On failure, the error text goes
 * to the error variable and errorEvent is sent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// The ActionCategory attribute files this action under the connected-API group in PlayMaker's
	/// action browser, and its public fields become the inputs and output variables shown in the
	/// state's inspector.
	/// </summary>
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves all of the user's different kinds of info.")]
	public class PVUEActionsClientGetPlayerCombinedInfoResultPayloadProperties : FsmStateAction
	{
		/// <summary>
		/// playfabID.Value is copied into the request's PlayFabId without any check in OnEnter.
		/// </summary>
		[ActionSection("Request Properties")]

		[Tooltip("Unique PlayFab identifier of the user whose info is being requested. Optional, defaults to the authenticated user if no other lookup identifier set.")]
        public FsmString playfabID;

        /// <summary>
        /// OnEnter sends null when this array has no elements, which the tooltip says returns every
        /// key. When it has elements, its values become the UserDataKeys list.
        /// </summary>
        [Tooltip("User custom data keys to return. If set to null, all keys will be returned. For users other than yourself, only public data will be returned.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray userDataKeys;

        /// <summary>
        /// Handled the same way as userDataKeys: an empty array sends null, and otherwise the
        /// values become UserReadOnlyDataKeys.
        /// </summary>
        [Tooltip("User read-only custom data keys to return. If set to null, all keys will be returned. For users other than yourself, only public data will be returned.")]
        [ArrayEditor(VariableType.String)]
        public FsmArray readOnlyDataKeys;

		/// <summary>
		/// Every output below is written only inside the success callback, so it keeps its previous
		/// value until a reply arrives.
		/// </summary>
		[ActionSection("Response Properties")]
		[Tooltip("Unique PlayFab identifier of the owner of the combined info. (Read Only)")]
		public FsmString responsePlayFabID;

		/// <summary>
		/// Filled by TheResults from the reply's AccountInfo. Timestamps are stored as their
		/// ToString text rather than as dates.
		/// </summary>
		[ActionSection("Response Properties - User Account Info")]
		[Tooltip("Unique identifier for the user account. (Read Only)")]
		public FsmString accountInfoPlayFabID;

		[Tooltip("Timestamp indicating when the user account was created. (Read Only)")]
		public FsmString accountInfoCreated;

		[Tooltip("User account name in the PlayFab service. (Read Only)")]
		public FsmString accountInfoUserName;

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

		/// <summary>
		/// This and the linked-account strings below are assigned only when the matching info
		/// object in the reply is non-null. Otherwise, when account info is returned, they are set
		/// to an empty string.
		/// </summary>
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

		[Tooltip("User iOS device information, if an iOS device has been linked. iOS device ID. (Read Only)")]
		public FsmString iOSInfoDeviceID;

		[Tooltip("User Android device information, if an Android device has been linked. Android device ID. (Read Only)")]
		public FsmString androidInfoDeviceID;

		[Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate ID. (Read Only)")]
		public FsmString kongregateInfoID;

		[Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate Username. (Read Only)")]
		public FsmString kongregateInfoName;

		[Tooltip("User PSN account information, if a PSN account has been linked. PSN account ID. (Read Only)")]
		public FsmString PSNInfoAccountID;

		[Tooltip("User PSN account information, if a PSN account has been linked. PSN online ID. (Read Only)")]
		public FsmString PSNInfoOnlineID;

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

		/// <summary>
		/// Each element is a new WeltaLin.ClientModels.ItemInstance made with
		/// ScriptableObject.CreateInstance. Its itemInstance field holds one SDK inventory item, in
		/// the order the reply lists them.
		/// </summary>
		[Tooltip("Array of inventory items in the user's current inventory.")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ClientModels.ItemInstance))]
		public FsmArray inventory;

		/// <summary>
		/// Currency balances, recharge times, user data, read-only data and title data each arrive
		/// as a dictionary. Each is split into a _Keys array and a _Values array read from the same
		/// dictionary, so index i in one matches index i in the other. Example: balances {GC: 50,
		/// XP: 7} give keys [GC, XP] and values [50, 7].
		/// </summary>
		[ActionSection("Response Properties - Virtual Currency And Data")]
		[Tooltip("Array of virtual currency balance(s) belonging to the user. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray VirtualCurrency_Keys;

        [Tooltip("Array of virtual currency balance(s) belonging to the user. Value of Key-Value Pair. (Read Only)")]
        [ArrayEditor(VariableType.Int)]
        public FsmArray VirtualCurrency_Values;

		[Tooltip("Array of remaining times and timestamps for virtual currencies. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray VirtualCurrencyRecharge_Keys;

		/// <summary>
		/// Each element wraps one SDK VirtualCurrencyRechargeTime in a ScriptableObject and is
		/// matched by index with VirtualCurrencyRecharge_Keys.
		/// </summary>
		[Tooltip("Array of remaining times and timestamps for virtual currencies. Value of Key-Value Pair. (Read Only)")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ClientModels.VirtualCurrencyRechargeTime))]
		public FsmArray VirtualCurrencyRecharge_Values;

		[Tooltip("User specific custom data. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray UserData_Keys;

		[Tooltip("User specific custom data. Value of Key-Value Pair. (Read Only)")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ClientModels.UserDataRecord))]
		public FsmArray UserData_Values;

		/// <summary>
		/// Set from the payload's UserDataVersion through Convert.ToInt32 so it fits the FsmInt.
		/// </summary>
		[Tooltip("The version of the UserData that was returned. (Read Only)")]
		public FsmInt userDataVersion;

		[Tooltip("User specific read-only data. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray UserReadOnlyData_Keys;

		[Tooltip("User specific read-only data. Value of Key-Value Pair. (Read Only)")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ClientModels.UserDataRecord))]
		public FsmArray UserReadOnlyData_Values;

		[Tooltip("The version of the Read-Only UserData that was returned. (Read Only)")]
		public FsmInt userReadOnlyDataVersion;

		/// <summary>
		/// The character list, character inventories and statistics are wrapped one element at a
		/// time, the same way as the inventory. Title data values stay plain strings.
		/// </summary>
		[ActionSection("Response Properties - Character Results And Player Stats")]
		[Tooltip("List of characters for the user.")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ClientModels.CharacterResult))]
		public FsmArray characterList;

		[Tooltip("Inventories for each character for the user.")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ClientModels.CharacterInventory))]
		public FsmArray characterInventories;

		[Tooltip("Title data for this title. Key of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray TitleData_Keys;

		[Tooltip("Title data for this title. Value of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray TitleData_Values;

		[Tooltip("List of statistics for this player.")]
		[UIHint(UIHint.Variable)]
		[ArrayEditor(typeof(WeltaLin.ClientModels.StatisticValue))]
		public FsmArray playerStatistics;

		/// <summary>
		/// On failure, error receives the SDK error's text before errorEvent is sent, so the next
		/// state can already read it.
		/// </summary>
		[ActionSection("Miscellaneous Properties")]
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		/// <summary>
		/// When true, a Debug.Log line is written on success. The failure message is logged
		/// whatever this is set to.
		/// </summary>
		[Tooltip("Turn on the provide the debug info.")]
		public bool log;

		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;

		/// <summary>
		/// These five flags go one-to-one into GetUserAccountInfo, GetUserInventory,
		/// GetUserVirtualCurrency, GetUserData and GetUserReadOnlyData of the request parameters.
		/// </summary>
		[Tooltip("If set to false, account info will not be returned. Defaults to true.")]
		public bool getAccountInfo = true;

		[Tooltip("If set to false, inventory will not be returned. Defaults to true. Inventory will never be returned for users other than yourself.")]
		public bool getInventory = true;

		[Tooltip("If set to false, virtual currency balances will not be returned. Defaults to true. Currency balances will never be returned for users other than yourself.")]
		public bool getVirtualCurrency = true;

		[Tooltip("If set to false, custom user data will not be returned. Defaults to true.")]
		public bool getUserData = true;

		[Tooltip("If set to false, read-only user data will not be returned. Defaults to true.")]
		public bool getReadOnlyData = true;

        /// <summary>
        /// Starts the request and returns without calling Finish, so the state stays active until a
        /// callback runs. Finish is called only at the end of the success callback.
        /// </summary>
        public override void OnEnter()
		{
			// null, not an empty list, is what asks for all keys. The list is therefore created
			// only when at least one key was entered.
			System.Collections.Generic.List<string> userDataKeysRequest = null;
			if (userDataKeys.Values.Length > 0)
			{
				userDataKeysRequest = new System.Collections.Generic.List<string>(System.Array.ConvertAll(userDataKeys.Values, v => v as string));
			}

			System.Collections.Generic.List<string> readOnlyDataKeysRequest = null;
			if (readOnlyDataKeys.Values.Length > 0)
			{
				readOnlyDataKeysRequest = new System.Collections.Generic.List<string>(System.Array.ConvertAll(readOnlyDataKeys.Values, v => v as string));
			}

			GetPlayerCombinedInfoRequest request = new GetPlayerCombinedInfoRequest();

			GetPlayerCombinedInfoRequestParams requestParams = new GetPlayerCombinedInfoRequestParams()
			{
				GetUserAccountInfo = getAccountInfo,
				GetUserInventory = getInventory,
				GetUserVirtualCurrency = getVirtualCurrency,
				GetUserData = getUserData,
				GetUserReadOnlyData = getReadOnlyData,
                UserDataKeys = userDataKeysRequest,
                UserReadOnlyDataKeys = readOnlyDataKeysRequest
            };

			// The request carries only the target id and the parameter block. The two trailing
			// nulls in the call below fill the SDK's optional custom-data and extra-headers
			// arguments.
			request = new GetPlayerCombinedInfoRequest() { PlayFabId = playfabID.Value, InfoRequestParameters = requestParams };

            // Both lambdas run after the reply arrives, when OnEnter has already returned. They
            // write straight into this action's fields.
            PlayFabClientAPI.GetPlayerCombinedInfo(request, (GetPlayerCombinedInfoResult result) =>
			{
				if (log)
				{
					Debug.Log("PVUELog - Getting User Combined Info was successful (Client)!");
				}
				// Account and linked-platform strings are filled first. The collections follow in
				// this order: inventory, currencies, recharge times, user data, read-only data,
				// characters, character inventories, title data, statistics.
				TheResults(result);

				// The array is sized to the reply's inventory count, so an empty inventory yields
				// an empty array that replaces the old contents.
				if (result.InfoResultPayload.UserInventory == null) result.InfoResultPayload.UserInventory = new System.Collections.Generic.List<ItemInstance>();
				WeltaLin.ClientModels.ItemInstance[] addItemInstace = new WeltaLin.ClientModels.ItemInstance[result.InfoResultPayload.UserInventory.Count];
				for (int i = 0; i < result.InfoResultPayload.UserInventory.Count; i++)
				{
					addItemInstace[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.ItemInstance>();
					addItemInstace[i].itemInstance = result.InfoResultPayload.UserInventory[i];
				}
				inventory.Values = addItemInstace;

				// Keys and Values of one unmodified dictionary enumerate in the same order, which
				// keeps VirtualCurrency_Keys[i] paired with VirtualCurrency_Values[i].
				if (result.InfoResultPayload.UserVirtualCurrency == null) result.InfoResultPayload.UserVirtualCurrency = new System.Collections.Generic.Dictionary<string, int>();
				if (result.InfoResultPayload.UserVirtualCurrencyRechargeTimes == null) result.InfoResultPayload.UserVirtualCurrencyRechargeTimes = new System.Collections.Generic.Dictionary<string, VirtualCurrencyRechargeTime>();
				System.Collections.Generic.List<string> virtualCurrencyKeys = new System.Collections.Generic.List<string>(result.InfoResultPayload.UserVirtualCurrency.Keys);
				System.Collections.Generic.List<int> virtualCurrencyValues = new System.Collections.Generic.List<int>(result.InfoResultPayload.UserVirtualCurrency.Values);

				System.Collections.Generic.List<string> virtualCurrencyRechargeKeys = new System.Collections.Generic.List<string>(result.InfoResultPayload.UserVirtualCurrencyRechargeTimes.Keys);
				System.Collections.Generic.List<VirtualCurrencyRechargeTime> virtualCurrencyRechargeValues = new System.Collections.Generic.List<VirtualCurrencyRechargeTime>(result.InfoResultPayload.UserVirtualCurrencyRechargeTimes.Values);
				VirtualCurrency_Keys.Values = virtualCurrencyKeys.ToArray();
				
				// Values is replaced with a new object[] of the right length before the loop fills
				// it. This keeps the array length equal to the number of currencies, each stored
				// as a boxed int.
				VirtualCurrency_Values.Values = new object[virtualCurrencyValues.Count];
				for (int i = 0; i < virtualCurrencyValues.Count; i++)
				{
					VirtualCurrency_Values.Values[i] = System.Convert.ToInt32(virtualCurrencyValues[i]);
				}
				
				VirtualCurrencyRecharge_Keys.Values = virtualCurrencyRechargeKeys.ToArray();
				// Index i takes virtualCurrencyRechargeValues[i], read from the same dictionary as
				// the keys assigned just above, so keys and wrappers stay paired.
				WeltaLin.ClientModels.VirtualCurrencyRechargeTime[] addVirtualCurrencyRechargeValue = new WeltaLin.ClientModels.VirtualCurrencyRechargeTime[result.InfoResultPayload.UserVirtualCurrencyRechargeTimes.Count];
				for (int i = 0; i < result.InfoResultPayload.UserVirtualCurrencyRechargeTimes.Count; i++)
				{
					addVirtualCurrencyRechargeValue[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.VirtualCurrencyRechargeTime>();
					addVirtualCurrencyRechargeValue[i].virtualCurrencyRechargeTime = virtualCurrencyRechargeValues[i];
				}
				VirtualCurrencyRecharge_Values.Values = addVirtualCurrencyRechargeValue;

				// User data and read-only data are split into key and value lists the same way as
				// currencies. Their values are wrapped as UserDataRecord objects below.
				if (result.InfoResultPayload.UserData == null) result.InfoResultPayload.UserData = new System.Collections.Generic.Dictionary<string, UserDataRecord>();
				System.Collections.Generic.List<string> userDataRecordKeys = new System.Collections.Generic.List<string>(result.InfoResultPayload.UserData.Keys);
				System.Collections.Generic.List<UserDataRecord> userDataRecordValues = new System.Collections.Generic.List<UserDataRecord>(result.InfoResultPayload.UserData.Values);
				
				if (result.InfoResultPayload.UserReadOnlyData == null) result.InfoResultPayload.UserReadOnlyData = new System.Collections.Generic.Dictionary<string, UserDataRecord>();
				System.Collections.Generic.List<string> userReadOnlyDataKeys = new System.Collections.Generic.List<string>(result.InfoResultPayload.UserReadOnlyData.Keys);
				System.Collections.Generic.List<UserDataRecord> userReadOnlyDataValues = new System.Collections.Generic.List<UserDataRecord>(result.InfoResultPayload.UserReadOnlyData.Values);
				
				UserData_Keys.Values = userDataRecordKeys.ToArray();
				WeltaLin.ClientModels.UserDataRecord[] addUserDataValue = new WeltaLin.ClientModels.UserDataRecord[userDataRecordValues.Count];
				for (int i = 0; i < userDataRecordValues.Count; i++)
				{
					addUserDataValue[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.UserDataRecord>();
					addUserDataValue[i].userDataRecord = userDataRecordValues[i];
				}
				UserData_Values.Values = addUserDataValue;
				
				// Converted to int for the FsmInt output. The read-only version at the end of this
				// block is handled the same way.
				userDataVersion.Value = System.Convert.ToInt32(result.InfoResultPayload.UserDataVersion);
				
				UserReadOnlyData_Keys.Values = userReadOnlyDataKeys.ToArray();
				WeltaLin.ClientModels.UserDataRecord[] addReadOnlyDataValue = new WeltaLin.ClientModels.UserDataRecord[userReadOnlyDataValues.Count];
				for (int i = 0; i < userReadOnlyDataValues.Count; i++)
				{
					addReadOnlyDataValue[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.UserDataRecord>();
					addReadOnlyDataValue[i].userDataRecord = userReadOnlyDataValues[i];
				}
				UserReadOnlyData_Values.Values = addReadOnlyDataValue;
				
				userReadOnlyDataVersion.Value = System.Convert.ToInt32(result.InfoResultPayload.UserReadOnlyDataVersion);
				
				// Character results, and after them character inventories, are wrapped like the
				// inventory: one new ScriptableObject per element, in reply order.
				if (result.InfoResultPayload.CharacterList == null) result.InfoResultPayload.CharacterList = new System.Collections.Generic.List<CharacterResult>();
				if (result.InfoResultPayload.CharacterInventories == null) result.InfoResultPayload.CharacterInventories = new System.Collections.Generic.List<CharacterInventory>();
				WeltaLin.ClientModels.CharacterResult[] addCharacterResult = new WeltaLin.ClientModels.CharacterResult[result.InfoResultPayload.CharacterList.Count];
				
				for (int i = 0; i < result.InfoResultPayload.CharacterList.Count; i++)
				{
					addCharacterResult[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.CharacterResult>();
					addCharacterResult[i].characterResult = result.InfoResultPayload.CharacterList[i];
				}
				characterList.Values = addCharacterResult;
				
				WeltaLin.ClientModels.CharacterInventory[] addCharacterInventory = new WeltaLin.ClientModels.CharacterInventory[result.InfoResultPayload.CharacterInventories.Count];
				
				for (int i = 0; i < result.InfoResultPayload.CharacterInventories.Count; i++)
				{
					addCharacterInventory[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.CharacterInventory>();
					addCharacterInventory[i].characterInventory = result.InfoResultPayload.CharacterInventories[i];
				}
				characterInventories.Values = addCharacterInventory;
				
				if (result.InfoResultPayload.TitleData == null) result.InfoResultPayload.TitleData = new System.Collections.Generic.Dictionary<string, string>();
				System.Collections.Generic.List<string> titleDataKeys = new System.Collections.Generic.List<string>(result.InfoResultPayload.TitleData.Keys);
				System.Collections.Generic.List<string> titleDataValues = new System.Collections.Generic.List<string>(result.InfoResultPayload.TitleData.Values);
				TitleData_Keys.Values = titleDataKeys.ToArray();
				
				// Title data values are stored as plain strings, not wrapped, so
				// TitleData_Values[i] is the text for TitleData_Keys[i].
				TitleData_Values.Values = new object[titleDataValues.Count];
				for (int i = 0; i < titleDataValues.Count; i++)
				{
					TitleData_Values.Values[i] = titleDataValues[i];
				}
				
				// Statistics are wrapped last. After this loop every collection output has been
				// replaced from the reply.
				if (result.InfoResultPayload.PlayerStatistics == null) result.InfoResultPayload.PlayerStatistics = new System.Collections.Generic.List<StatisticValue>();
				WeltaLin.ClientModels.StatisticValue[] addStatisticValue = new WeltaLin.ClientModels.StatisticValue[result.InfoResultPayload.PlayerStatistics.Count];
				
				for (int i = 0; i < result.InfoResultPayload.PlayerStatistics.Count; i++)
				{
					addStatisticValue[i] = ScriptableObject.CreateInstance<WeltaLin.ClientModels.StatisticValue>();
					addStatisticValue[i].statisticValue = result.InfoResultPayload.PlayerStatistics[i];
				}
				playerStatistics.Values = addStatisticValue;
				
				// Marks the action finished. PlayMaker sends the state's FINISHED event once all
				// of the state's actions are done.
				Finish();
			},
			(PlayFabError errorCall) =>
			{
				// The failure path logs whether or not log is set, stores the error's text in
				// error, then sends errorEvent. It does not call Finish.
				Debug.Log("PVUELog - There was an error Getting User Combined Info (Client)! The error is: '" + errorCall.Error + "'!");
				error.Value = errorCall.Error.ToString();
				Fsm.Event(errorEvent);
			},
                null,
                null
                );
		}

        /// <summary>
        /// Copies AccountInfo into the string and bool outputs. The core account and title fields
        /// are read directly, while each linked-platform block is copied only when it is present in
        /// the reply.
        /// </summary>
        private void TheResults(GetPlayerCombinedInfoResult result)
        {
			responsePlayFabID.Value = result.PlayFabId;
			if (result.InfoResultPayload.AccountInfo == null) return;
			accountInfoPlayFabID.Value = result.InfoResultPayload.AccountInfo.PlayFabId;
			// Dates become their ToString text, so the format follows the current culture.
			// Origination and the other title timestamps below are converted the same way.
			accountInfoCreated.Value = result.InfoResultPayload.AccountInfo.Created.ToString();
			accountInfoUserName.Value = result.InfoResultPayload.AccountInfo.Username;
			titleInfoDisplayName.Value = result.InfoResultPayload.AccountInfo.TitleInfo.DisplayName;
			titleInfoOrigination.Value = result.InfoResultPayload.AccountInfo.TitleInfo.Origination.ToString();
			titleInfoCreated.Value = result.InfoResultPayload.AccountInfo.TitleInfo.Created.ToString();
			titleInfoFirstLogin.Value = result.InfoResultPayload.AccountInfo.TitleInfo.FirstLogin.ToString();
			titleInfoLastLogin.Value = result.InfoResultPayload.AccountInfo.TitleInfo.LastLogin.ToString();
			titleInfoIsBanned.Value = result.InfoResultPayload.AccountInfo.TitleInfo.isBanned.GetValueOrDefault();
			
			privateInfoEmail.Value = facebookInfoID.Value = facebookInfoName.Value = string.Empty;
			steamInfoID.Value = steamInfoCountry.Value = steamInfoCurrency.Value = steamInfoActivation.Value = string.Empty;
			gameCenterInfoID.Value = iOSInfoDeviceID.Value = androidInfoDeviceID.Value = string.Empty;
			kongregateInfoID.Value = kongregateInfoName.Value = PSNInfoAccountID.Value = PSNInfoOnlineID.Value = string.Empty;
			googleInfoID.Value = googleInfoEmail.Value = googleInfoGender.Value = googleInfoLocale.Value = string.Empty;
			XBOXInfoID.Value = customIDInfoID.Value = string.Empty;
			
			if (result.InfoResultPayload.AccountInfo.PrivateInfo != null)
			{
				privateInfoEmail.Value = result.InfoResultPayload.AccountInfo.PrivateInfo.Email;
			}
			
			if (result.InfoResultPayload.AccountInfo.FacebookInfo != null)
			{
				facebookInfoID.Value = result.InfoResultPayload.AccountInfo.FacebookInfo.FacebookId;
				facebookInfoName.Value = result.InfoResultPayload.AccountInfo.FacebookInfo.FullName;
			}
			
			if (result.InfoResultPayload.AccountInfo.SteamInfo != null)
			{
				steamInfoID.Value = result.InfoResultPayload.AccountInfo.SteamInfo.SteamId;
				steamInfoCountry.Value = result.InfoResultPayload.AccountInfo.SteamInfo.SteamCountry;
				// SteamCurrency and SteamActivationStatus are stored as their ToString text.
				steamInfoCurrency.Value = result.InfoResultPayload.AccountInfo.SteamInfo.SteamCurrency.ToString();
				steamInfoActivation.Value = result.InfoResultPayload.AccountInfo.SteamInfo.SteamActivationStatus.ToString();
			}
			
			if (result.InfoResultPayload.AccountInfo.GameCenterInfo != null)
			{
				gameCenterInfoID.Value = result.InfoResultPayload.AccountInfo.GameCenterInfo.GameCenterId;
			}
			
			if (result.InfoResultPayload.AccountInfo.IosDeviceInfo != null)
			{
				iOSInfoDeviceID.Value = result.InfoResultPayload.AccountInfo.IosDeviceInfo.IosDeviceId;
			}
			
			if (result.InfoResultPayload.AccountInfo.AndroidDeviceInfo != null)
			{
				androidInfoDeviceID.Value = result.InfoResultPayload.AccountInfo.AndroidDeviceInfo.AndroidDeviceId;
			}
			
			if (result.InfoResultPayload.AccountInfo.KongregateInfo != null)
			{
				kongregateInfoID.Value = result.InfoResultPayload.AccountInfo.KongregateInfo.KongregateId;
				kongregateInfoName.Value = result.InfoResultPayload.AccountInfo.KongregateInfo.KongregateName;
			}
			
			if (result.InfoResultPayload.AccountInfo.PsnInfo != null)
			{
				PSNInfoAccountID.Value = result.InfoResultPayload.AccountInfo.PsnInfo.PsnAccountId;
				PSNInfoOnlineID.Value = result.InfoResultPayload.AccountInfo.PsnInfo.PsnOnlineId;
			}
			
			if (result.InfoResultPayload.AccountInfo.GoogleInfo != null)
			{
				googleInfoID.Value = result.InfoResultPayload.AccountInfo.GoogleInfo.GoogleId;
				googleInfoEmail.Value = result.InfoResultPayload.AccountInfo.GoogleInfo.GoogleEmail;
				googleInfoGender.Value = result.InfoResultPayload.AccountInfo.GoogleInfo.GoogleGender;
				googleInfoLocale.Value = result.InfoResultPayload.AccountInfo.GoogleInfo.GoogleLocale;
			}
			
			if (result.InfoResultPayload.AccountInfo.XboxInfo != null)
			{
				XBOXInfoID.Value = result.InfoResultPayload.AccountInfo.XboxInfo.XboxUserId;
			}
			
			if (result.InfoResultPayload.AccountInfo.CustomIdInfo != null)
			{
				customIDInfoID.Value = result.InfoResultPayload.AccountInfo.CustomIdInfo.CustomId;
			}
		}
	}
}
