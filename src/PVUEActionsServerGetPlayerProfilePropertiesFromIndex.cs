using UnityEngine;
using HutongGames.PlayMaker;
using WeltaLin.ServerModels;
using System;

namespace HutongGames.PlayMaker.Actions
{
	#if PLAYFAB_PLAYMAKER
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	#else
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions)")]
	#endif
	
	[Tooltip("Retrieves the Player Profile Info using the given index.")]
	public class PVUEActionsServerGetPlayerProfilePropertiesFromIndex : FsmStateAction
	{
		[ActionSection("Request Properties")]

		[UIHint(UIHint.Variable)]
		[Tooltip("Array of Player Profiles.")]
		[ArrayEditor(typeof(PlayerProfile))]
		public FsmArray playerProfiles;

		[Tooltip("The index of the value in the array.")]
		public FsmInt index;

		
		[ActionSection("Response Properties")]
		
		[Tooltip("PlayFab Player ID. (Read Only)")]
		public FsmString playerID;

		[Tooltip("Title ID this profile applies to. (Read Only)")]
		public FsmString titleID;

		[Tooltip("Player Display Name. (Read Only)")]
		public FsmString displayName;

		[Tooltip("Publisher this player belongs to. (Read Only)")]
		public FsmString publisherID;

        [Tooltip("Player account origination. (Read Only)")]
		public FsmString origination;
        
        [Tooltip("Player record created. (Read Only)")]
		public FsmString created;

        [Tooltip("Last login. (Read Only)")]
		public FsmString lastLogin;

        [Tooltip("Banned until UTC Date. If permanent ban this is set for 20 years after the original ban date. (Read Only)")]
		public FsmString bannedUntil;

        [Tooltip("Dictionary of player's statistics using only the latest version's value. String Keys of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray Statistics_Keys;

		[Tooltip("Dictionary of player's statistics using only the latest version's value. Int Values of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int)]
		public FsmArray Statistics_Values;

		[Tooltip("A sum of player's total purchases in USD across all currencies.. (Read Only)")]
		public FsmInt totalValueToDateInUSD;

		[Tooltip("Dictionary of player's total purchases by currency. String Keys of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray ValuesToDate_Keys;
		
		[Tooltip("Dictionary of player's total purchases by currency. Int Values of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int)]
		public FsmArray ValuesToDate_Values;

		[Tooltip("List of player's tags for segmentation. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray tags;

		[Tooltip("Dictionary of player's virtual currency balances. String Keys of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.String)]
		public FsmArray VirtualCurrencyBalances_Keys;
		
		[Tooltip("Dictionary of player's virtual currency balances. Int Values of Key-Value Pair. (Read Only)")]
		[ArrayEditor(VariableType.Int)]
		public FsmArray VirtualCurrencyBalances_Values;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("Array of ad campaigns player has been attributed to.")]
		[ArrayEditor(typeof(AdCampaignAttribution))]
		public FsmArray adCampaignAttributions;

		[UIHint(UIHint.Variable)]
		[Tooltip("Array of configured push notification end points.")]
		[ArrayEditor(typeof(PushNotificationRegistration))]
		public FsmArray pushNotificationRegistrations;

		[UIHint(UIHint.Variable)]
		[Tooltip("Array of third party accounts linked to this player.")]
		[ArrayEditor(typeof(PlayerLinkedAccount))]
		public FsmArray linkedAccounts;

		[UIHint(UIHint.Variable)]
		[Tooltip("Array of player statistics.")]
		[ArrayEditor(typeof(PlayerStatistic))]
		public FsmArray playerStatistics;

		[UIHint(UIHint.Variable)]
		[Tooltip("Store the current Player Profile.")]
		[ObjectType(typeof(PlayerProfile))]
		public FsmObject storePlayerProfile;
		
		[ActionSection("Miscellaneous Properties")]
		
		[Tooltip("Gets the error string fired.")]
		public FsmString error;

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		
		[Tooltip("Fire this event when a Login error is received.")]
		public FsmEvent errorEvent;
		
		public override void OnEnter()
		{
			PlayerProfile pp = (playerProfiles.Values[index.Value] as PlayerProfile);
			PlayFab.ServerModels.PlayerProfile PlayerProfile = pp.playerProfile;

			playerID.Value = PlayerProfile.PlayerId;
			titleID.Value = PlayerProfile.TitleId;
			displayName.Value = PlayerProfile.DisplayName;
            publisherID.Value = PlayerProfile.PublisherId;
            origination.Value = PlayerProfile.Origination.ToString();
            created.Value = PlayerProfile.Created.ToString();
            lastLogin.Value = PlayerProfile.LastLogin.ToString();
            bannedUntil.Value = PlayerProfile.BannedUntil.ToString();

			var Statistics_KeyList = PlayerProfile.Statistics == null ? new System.Collections.Generic.List<string>() : new System.Collections.Generic.List<string>(PlayerProfile.Statistics.Keys);
			Statistics_Keys.Values = Statistics_KeyList.ToArray();

			var Statistics_ValueList = PlayerProfile.Statistics == null ? new System.Collections.Generic.List<System.Int32>() : new System.Collections.Generic.List<System.Int32>(PlayerProfile.Statistics.Values);
			Statistics_Values.Values = new object[Statistics_ValueList.Count];
			for(int i = 0; i < Statistics_Values.Values.Length; i++)
			{
				Statistics_Values.Values[i] = Statistics_ValueList[i];
			}
			
			totalValueToDateInUSD.Value = Convert.ToInt32(PlayerProfile.TotalValueToDateInUSD);

			var ValuesToDate_KeyList = PlayerProfile.ValuesToDate == null ? new System.Collections.Generic.List<string>() : new System.Collections.Generic.List<string>(PlayerProfile.ValuesToDate.Keys);
			ValuesToDate_Keys.Values = ValuesToDate_KeyList.ToArray();

			var ValuesToDate_ValueList = PlayerProfile.ValuesToDate == null ? new System.Collections.Generic.List<System.UInt32>() : new System.Collections.Generic.List<System.UInt32>(PlayerProfile.ValuesToDate.Values);
			ValuesToDate_Values.Values = new object[ValuesToDate_ValueList.Count];
			for(int i = 0; i < ValuesToDate_Values.Values.Length; i++)
			{
				ValuesToDate_Values.Values[i] = ValuesToDate_ValueList[i];
			}

			tags.Values = PlayerProfile.Tags == null ? new string[0] : PlayerProfile.Tags.ToArray();

			var VirtualCurrencyBalances_KeyList = PlayerProfile.VirtualCurrencyBalances == null ? new System.Collections.Generic.List<string>() : new System.Collections.Generic.List<string>(PlayerProfile.VirtualCurrencyBalances.Keys);
			VirtualCurrencyBalances_Keys.Values = VirtualCurrencyBalances_KeyList.ToArray();
			
			var VirtualCurrencyBalances_ValueList = PlayerProfile.VirtualCurrencyBalances == null ? new System.Collections.Generic.List<System.Int32>() : new System.Collections.Generic.List<System.Int32>(PlayerProfile.VirtualCurrencyBalances.Values);
			VirtualCurrencyBalances_Values.Values = new object[VirtualCurrencyBalances_ValueList.Count];
			for(int i = 0; i < VirtualCurrencyBalances_Values.Values.Length; i++)
			{
				VirtualCurrencyBalances_Values.Values[i] = VirtualCurrencyBalances_ValueList[i];
			}

			AdCampaignAttribution[] adCampaignAttributionsTemp = new AdCampaignAttribution[PlayerProfile.AdCampaignAttributions == null ? 0 : PlayerProfile.AdCampaignAttributions.Count];
			
			for(int i = 0; i < adCampaignAttributionsTemp.Length; i++)
			{
				adCampaignAttributionsTemp[i] = ScriptableObject.CreateInstance(typeof(AdCampaignAttribution)) as AdCampaignAttribution;
				adCampaignAttributionsTemp[i].adCampaignAttribution = PlayerProfile.AdCampaignAttributions[i];
			}
			
			adCampaignAttributions.Values = adCampaignAttributionsTemp;

			PushNotificationRegistration[] pushNotificationRegistrationsTemp = new PushNotificationRegistration[PlayerProfile.PushNotificationRegistrations == null ? 0 : PlayerProfile.PushNotificationRegistrations.Count];

			for(int i = 0; i < pushNotificationRegistrationsTemp.Length; i++)
			{
				pushNotificationRegistrationsTemp[i] = ScriptableObject.CreateInstance(typeof(PushNotificationRegistration)) as PushNotificationRegistration;
				pushNotificationRegistrationsTemp[i].pushNotificationRegistration = PlayerProfile.PushNotificationRegistrations[i];
			}

			pushNotificationRegistrations.Values = pushNotificationRegistrationsTemp;
			
			PlayerLinkedAccount[] linkedAccountsTemp = new PlayerLinkedAccount[PlayerProfile.LinkedAccounts == null ? 0 : PlayerProfile.LinkedAccounts.Count];

			for(int i = 0; i < linkedAccountsTemp.Length; i++)
			{
				linkedAccountsTemp[i] = ScriptableObject.CreateInstance(typeof(PlayerLinkedAccount)) as PlayerLinkedAccount;
				linkedAccountsTemp[i].playerLinkedAccount = PlayerProfile.LinkedAccounts[i];
			}

			linkedAccounts.Values = linkedAccountsTemp;
			
			PlayerStatistic[] playerStatisticsTemp = new PlayerStatistic[PlayerProfile.PlayerStatistics == null ? 0 : PlayerProfile.PlayerStatistics.Count];

			for(int i = 0; i < playerStatisticsTemp.Length; i++)
			{
				playerStatisticsTemp[i] = ScriptableObject.CreateInstance(typeof(PlayerStatistic)) as PlayerStatistic;
				playerStatisticsTemp[i].playerStatistic = PlayerProfile.PlayerStatistics[i];
			}

			playerStatistics.Values = playerStatisticsTemp;

			storePlayerProfile.Value = pp;

			if(log) Debug.Log("PVUELog - Getting Player Profile Properties was successful!");
			Finish ();
		}
	}
}
