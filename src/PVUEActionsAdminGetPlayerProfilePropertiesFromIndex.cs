/*
 * Picks one admin player profile out of a PlayMaker object array by zero-based index and unpacks
 * it into separate state-machine variables. It then stores the chosen wrapper itself in an object
 * variable for later actions. All the work happens in OnEnter, which ends with Finish. Plain
 * fields are copied or turned into text, each dictionary becomes a keys array and a values array
 * in matching order, and each nested list is rewrapped into new WeltaLin.AdminModels
 * ScriptableObjects. The element at the index must be a WeltaLin.AdminModels.PlayerProfile with
 * its playerProfile field set.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.ClientModels;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Profile Info using the given index.")]
    public class PVUEActionsAdminGetPlayerProfilePropertiesFromIndex : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of Player Profiles.")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.PlayerProfile))]
        public FsmArray playerProfiles;
        /// <summary>
        /// Zero-based position in playerProfiles. It must be at least 0 and below the array's
        /// length, because OnEnter indexes the array directly.
        /// </summary>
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
        [ArrayEditor(typeof(WeltaLin.AdminModels.AdCampaignAttribution))]
        public FsmArray adCampaignAttributions;
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of configured push notification end points.")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.PushNotificationRegistration))]
        public FsmArray pushNotificationRegistrations;
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of third party accounts linked to this player.")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.PlayerLinkedAccount))]
        public FsmArray linkedAccounts;
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of player statistics.")]
        [ArrayEditor(typeof(WeltaLin.AdminModels.PlayerStatistic))]
        public FsmArray playerStatistics;
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current Player Profile.")]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerProfile))]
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
            // With three profiles, index 2 picks the last one, while index 3 throws
            // IndexOutOfRangeException before any output is written. An element of another type
            // becomes null through `as`.
            WeltaLin.AdminModels.PlayerProfile _playerProfile = playerProfiles.Values[index.Value] as WeltaLin.AdminModels.PlayerProfile;
            PlayFab.AdminModels.PlayerProfile _profile = _playerProfile.playerProfile;

            // Outputs are written one at a time. If an exception happens partway through, the
            // earlier variables are already updated and the later ones keep their previous values.
            playerID.Value = _profile.PlayerId;
            titleID.Value = _profile.TitleId;
            displayName.Value = _profile.DisplayName;
            publisherID.Value = _profile.PublisherId;
            // Origination and the three dates are turned into text with ToString. Dates use the
            // current culture's format, so the text layout can differ between machines.
            origination.Value = _profile.Origination.ToString();
            created.Value = _profile.Created.ToString();
            lastLogin.Value = _profile.LastLogin.ToString();
            bannedUntil.Value = _profile.BannedUntil.ToString();

            // Keys and values come from the same dictionary, which lists both in one order, so
            // Statistics_Keys[i] names the value in Statistics_Values[i].
            Dictionary<string, int> statistics = _profile.Statistics ?? new Dictionary<string, int>();
            List<string> statistics_Keys = new List<string>(statistics.Keys);
            Statistics_Keys.Values = statistics_Keys.ToArray();
            List<int> statistics_Values = new List<int>(statistics.Values);
            // Values is object[], which an int[] cannot fill, so each int is boxed into a fresh
            // object array of the dictionary's size. An empty dictionary gives two empty arrays.
            Statistics_Values.Values = new object[statistics_Values.Count];
            for (int i = 0; i < Statistics_Values.Values.Length; i++)
            {
                Statistics_Values.Values[i] = statistics_Values[i];
            }

            // Convert.ToInt32 narrows the total for the FsmInt. A value above 2,147,483,647 throws
            // OverflowException, and a null boxed value becomes 0.
            totalValueToDateInUSD.Value = Convert.ToInt32(_profile.TotalValueToDateInUSD);

            Dictionary<string, uint> valuesToDate = _profile.ValuesToDate ?? new Dictionary<string, uint>();
            List<string> valuesToDate_Keys = new List<string>(valuesToDate.Keys);
            ValuesToDate_Keys.Values = valuesToDate_Keys.ToArray();
            // The per-currency totals are unsigned, so they are listed as uint before being boxed
            // into the object array.
            List<uint> valuesToDate_Values = new List<uint>(valuesToDate.Values);
            ValuesToDate_Values.Values = new object[valuesToDate_Values.Count];
            for (int i = 0; i < ValuesToDate_Values.Values.Length; i++)
            {
                ValuesToDate_Values.Values[i] = valuesToDate_Values[i];
            }
            // Tags is a string list, so its array is assigned without a boxing loop.
            tags.Values = _profile.Tags != null ? _profile.Tags.ToArray() : new string[0];
            Dictionary<string, int> virtualCurrencyBalances = _profile.VirtualCurrencyBalances ?? new Dictionary<string, int>();
            List<string> virtualCurrencyBalances_Keys = new List<string>(virtualCurrencyBalances.Keys);
            VirtualCurrencyBalances_Keys.Values = virtualCurrencyBalances_Keys.ToArray();
            List<int> virtualCurrencyBalances_Values = new List<int>(virtualCurrencyBalances.Values);
            VirtualCurrencyBalances_Values.Values = new object[virtualCurrencyBalances_Values.Count];
            for (int i = 0; i < VirtualCurrencyBalances_Values.Values.Length; i++)
            {
                VirtualCurrencyBalances_Values.Values[i] = virtualCurrencyBalances_Values[i];
            }

            // One new ScriptableObject wrapper per attribution is created on every entry, so
            // re-entering the state replaces the array with new wrappers rather than reusing the
            // old ones.
            WeltaLin.AdminModels.AdCampaignAttribution[] adCampaignAttribution = new WeltaLin.AdminModels.AdCampaignAttribution[_profile.AdCampaignAttributions?.Count ?? 0];
            for (int i = 0; i < adCampaignAttribution.Length; i++)
            {
                adCampaignAttribution[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.AdCampaignAttribution>();
                adCampaignAttribution[i].adCampaignAttribution = _profile.AdCampaignAttributions[i];
            }
            adCampaignAttributions.Values = adCampaignAttribution;

            // Push notification registrations are wrapped the same way; an empty list yields an
            // empty array.
            WeltaLin.AdminModels.PushNotificationRegistration[] pushNotificationRegistration = new WeltaLin.AdminModels.PushNotificationRegistration[_profile.PushNotificationRegistrations?.Count ?? 0];
            for (int i = 0; i < pushNotificationRegistration.Length; i++)
            {
                pushNotificationRegistration[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PushNotificationRegistration>();
                pushNotificationRegistration[i].pushNotificationRegistration = _profile.PushNotificationRegistrations[i];
            }
            pushNotificationRegistrations.Values = pushNotificationRegistration;

            // Linked accounts follow the same pattern, one wrapper per account, in list order.
            WeltaLin.AdminModels.PlayerLinkedAccount[] playerLinkedAccount = new WeltaLin.AdminModels.PlayerLinkedAccount[_profile.LinkedAccounts?.Count ?? 0];
            for (int i = 0; i < playerLinkedAccount.Length; i++)
            {
                playerLinkedAccount[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PlayerLinkedAccount>();
                playerLinkedAccount[i].playerLinkedAccount = _profile.LinkedAccounts[i];
            }
            linkedAccounts.Values = playerLinkedAccount;

            // Statistic wrappers built here fit the playerStatistics input of the
            // statistic-by-index action, which reads each wrapper's playerStatistic field.
            WeltaLin.AdminModels.PlayerStatistic[] playerStatistic = new WeltaLin.AdminModels.PlayerStatistic[_profile.PlayerStatistics?.Count ?? 0];
            for (int i = 0; i < playerStatistic.Length; i++)
            {
                playerStatistic[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PlayerStatistic>();
                playerStatistic[i].playerStatistic = _profile.PlayerStatistics[i];
            }
            playerStatistics.Values = playerStatistic;

            // The chosen wrapper is stored only after every output is filled, so it never holds
            // the wrapper from a run that threw. The single-profile action can read it back
            // through its playerProfile input.
            storePlayerProfile.Value = _playerProfile;

            // Logging happens only on the success path and only when the log flag is set.
            if (log) Debug.Log("PVUELog - Getting Player Profile Properties was successful! (Admin)");

            // Finish completes the action in the same frame, since nothing is overridden for later
            // frames.
            Finish();
        }
    }
}
