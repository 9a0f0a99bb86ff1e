/*
 * Unpacks one admin player profile, held in a PlayMaker object variable, into separate
 * state-machine variables during a single OnEnter call that ends with Finish. Plain fields are
 * copied or turned into text. Each dictionary is split into a keys array and a values array kept
 * in matching order. Each nested list is rewrapped, element by element, in new
 * WeltaLin.AdminModels ScriptableObject wrappers. The profile variable must already hold a filled
 * wrapper when the state is entered, and every output is overwritten on each entry.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.AdminModels;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the Player Profile properties.")]
    public class PVUEActionsAdminGetPlayerProfileProperties : FsmStateAction
    {
        /// <summary>
        /// Input: must reference a WeltaLin.AdminModels.PlayerProfile whose playerProfile field is
        /// set, because OnEnter reads the wrapped profile and each of its lists and dictionaries
        /// directly.
        /// </summary>
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of Player Profiles.")]
        [ObjectType(typeof(WeltaLin.AdminModels.PlayerProfile))]
        public FsmObject playerProfile;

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
        /// <summary>
        /// Statistics_Keys and Statistics_Values are filled as a pair from one dictionary, so entry
        /// i of one belongs with entry i of the other. The ValuesToDate and VirtualCurrencyBalances
        /// arrays below pair the same way.
        /// </summary>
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
        /// <summary>
        /// The four wrapper arrays receive freshly created ScriptableObject wrappers on every
        /// entry, one per element of the matching list on the profile.
        /// </summary>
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

        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {
            // `as` yields null for any object that is not a WeltaLin.AdminModels.PlayerProfile;
            // the PlayFab profile itself is taken from the wrapper's playerProfile field.
            WeltaLin.AdminModels.PlayerProfile _playerProfile = playerProfile.Value as WeltaLin.AdminModels.PlayerProfile;
            PlayerProfile _profile = _playerProfile.playerProfile;

            playerID.Value = _profile.PlayerId;
            titleID.Value = _profile.TitleId;
            displayName.Value = _profile.DisplayName;
            publisherID.Value = _profile.PublisherId;
            // The enum and date fields become text through ToString, so dates follow the running
            // culture's date and time format rather than one fixed layout.
            origination.Value = _profile.Origination.ToString();
            created.Value = _profile.Created.ToString();
            lastLogin.Value = _profile.LastLogin.ToString();
            bannedUntil.Value = _profile.BannedUntil.ToString();

            // Keys are strings, so the string[] from ToArray can go straight into the object[]
            // Values through array covariance.
            Dictionary<string, int> statistics = _profile.Statistics ?? new Dictionary<string, int>();
            List <string> statistics_Keys = new List<string>(statistics.Keys);
            Statistics_Keys.Values = statistics_Keys.ToArray();
            List<int> statistics_Values = new List<int>(statistics.Values);
            // An int[] cannot be stored as object[], so an object array of the dictionary's size
            // is allocated and each int is boxed in the loop. With 2 statistics, both arrays get
            // length 2 in the same order.
            Statistics_Values.Values = new object[statistics_Values.Count];
            for (int i = 0; i < Statistics_Values.Values.Length; i++)
            {
                Statistics_Values.Values[i] = statistics_Values[i];
            }

            // Convert.ToInt32 narrows the amount for the FsmInt. It throws OverflowException above
            // 2,147,483,647 rather than wrapping, and a null boxed value becomes 0.
            totalValueToDateInUSD.Value = Convert.ToInt32(_profile.TotalValueToDateInUSD);

            Dictionary<string, uint> valuesToDate = _profile.ValuesToDate ?? new Dictionary<string, uint>();
            List<string> valuesToDate_Keys = new List<string> (valuesToDate.Keys);
            ValuesToDate_Keys.Values = valuesToDate_Keys.ToArray();
            // ValuesToDate holds unsigned amounts, so its values are listed as uint and boxed one
            // by one, as with the statistics.
            List<uint> valuesToDate_Values = new List<uint> (valuesToDate.Values);
            ValuesToDate_Values.Values = new object[valuesToDate_Values.Count];
            for (int i = 0; i < ValuesToDate_Values.Values.Length; i++)
            {
                ValuesToDate_Values.Values[i] = valuesToDate_Values[i];
            }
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

            // Each campaign attribution is wrapped in a new ScriptableObject, a UnityEngine.Object
            // that a PlayMaker object array can hold. The array is sized from the list first and
            // assigned to the variable only after every slot is filled.
            WeltaLin.AdminModels.AdCampaignAttribution[] adCampaignAttribution = new WeltaLin.AdminModels.AdCampaignAttribution[_profile.AdCampaignAttributions?.Count ?? 0];
            for (int i = 0; i < adCampaignAttribution.Length; i++)
            {
                adCampaignAttribution[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.AdCampaignAttribution>();
                adCampaignAttribution[i].adCampaignAttribution = _profile.AdCampaignAttributions[i];
            }
            adCampaignAttributions.Values = adCampaignAttribution;

            // Push notification registrations follow the same wrap-then-assign pattern; an empty
            // list leaves the variable holding an empty array.
            WeltaLin.AdminModels.PushNotificationRegistration[] pushNotificationRegistration = new WeltaLin.AdminModels.PushNotificationRegistration[_profile.PushNotificationRegistrations?.Count ?? 0];
            for (int i = 0; i < pushNotificationRegistration.Length; i++)
            {
                pushNotificationRegistration[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PushNotificationRegistration>();
                pushNotificationRegistration[i].pushNotificationRegistration = _profile.PushNotificationRegistrations[i];
            }
            pushNotificationRegistrations.Values = pushNotificationRegistration;

            WeltaLin.AdminModels.PlayerLinkedAccount[] playerLinkedAccount = new WeltaLin.AdminModels.PlayerLinkedAccount[_profile.LinkedAccounts?.Count ?? 0];
            for (int i = 0; i < playerLinkedAccount.Length; i++)
            {
                playerLinkedAccount[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PlayerLinkedAccount>();
                playerLinkedAccount[i].playerLinkedAccount = _profile.LinkedAccounts[i];
            }
            linkedAccounts.Values = playerLinkedAccount;

            // These statistic wrappers carry the PlayFab statistic in their playerStatistic field,
            // which is exactly what the player statistic property actions read.
            WeltaLin.AdminModels.PlayerStatistic[] playerStatistic = new WeltaLin.AdminModels.PlayerStatistic[_profile.PlayerStatistics?.Count ?? 0];
            for (int i = 0; i < playerStatistic.Length; i++)
            {
                playerStatistic[i] = ScriptableObject.CreateInstance<WeltaLin.AdminModels.PlayerStatistic>();
                playerStatistic[i].playerStatistic = _profile.PlayerStatistics[i];
            }
            playerStatistics.Values = playerStatistic;

            // The log line runs only when every step above completed, since any exception ends
            // OnEnter before reaching it.
            if (log) Debug.Log("PVUELog - Getting Player Profile Properties was successful! (Admin)");

            // There is no OnUpdate, so Finish marks the action done on the frame the state is
            // entered.
            Finish();
        }
    }
}
