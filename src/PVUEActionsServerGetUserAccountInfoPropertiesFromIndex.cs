/*
 * Picks one account wrapper out of a PlayMaker array by position and spreads its fields over
 * separate output variables, like the single-object action above but driven by an index. OnEnter
 * reads the element and copies its basic and title fields. It writes each linked-account section,
 * or empty strings when the section is absent, then stores the chosen wrapper in storeAccountInfo
 * and finishes. Changing index between entries lets a state machine visit the accounts in the
 * array one at a time.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the User Account Info using the given index.")]
    public class PVUEActionsServerGetUserAccountInfoPropertiesFromIndex : FsmStateAction
    {
        /// <summary>
        /// Array variable whose elements are read as WeltaLin UserAccountInfo wrappers; an element
        /// of any other type becomes null in the as cast.
        /// </summary>
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Array of User Account Info.")]
        [ArrayEditor(typeof(UserAccountInfo))]
        public FsmArray userInfos;
        /// <summary>
        /// Zero-based position into userInfos. For an array of three accounts, 0, 1 and 2 are the
        /// valid values.
        /// </summary>
        [Tooltip("The index of the value in the array.")]
        public FsmInt index;

        //RESPONSE
        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier for the user account. (Read Only)")]
        public FsmString playfabIDResponse;
        /// <summary>
        /// Holds the ToString text of the account's Created value.
        /// </summary>
        [Tooltip("Timestamp indicating when the user account was created. (Read Only)")]
        public FsmString created;
        [Tooltip("User account name in the PlayFab service. (Read Only)")]
        public FsmString userName;

        /// <summary>
        /// Title outputs are read straight from TitleInfo, so that section must be present on the
        /// chosen account.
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

        /// <summary>
        /// This and every linked-account output below is written on each run, with an empty string
        /// when its section is absent.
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
        /// Set to the element chosen by index once all field outputs are written, so later states
        /// can pass it to the single-object action.
        /// </summary>
        [UIHint(UIHint.Variable)]
        [Tooltip("Store the current User Account Info.")]
        [ObjectType(typeof(UserAccountInfo))]
        public FsmObject storeAccountInfo;


        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        /// <summary>
        /// When true, one success line goes to the Unity console before Finish.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Runs once per state entry and ends in Finish. Preconditions: index lies within the
        /// array, the element is a wrapper, and its inner account and title section are non-null.
        /// Otherwise a read below throws partway through, with some outputs already updated.
        /// </summary>
        public override void OnEnter()
        {
            // With index 1 on an array of three wrappers, this reads the second element; a
            // negative or too large index throws.
            UserAccountInfo info = userInfos.Values[index.Value] as UserAccountInfo;

            // All later reads use this inner server-model record rather than the wrapper.
            PlayFab.ServerModels.UserAccountInfo result = info.userAccountInfo;

            playfabIDResponse.Value = result.PlayFabId;

            // created and userName are written before TitleInfo is touched, so they already hold
            // this account's values if a later read throws.
            created.Value = result.Created.ToString();
            userName.Value = result.Username;

            titleInfoDisplayName.Value = result.TitleInfo.DisplayName;

            // Origination, Created, FirstLogin and LastLogin are turned into text with ToString; a
            // nullable with no value gives an empty string.
            titleInfoOrigination.Value = result.TitleInfo.Origination.ToString();

            titleInfoCreated.Value = result.TitleInfo.Created.ToString();
            titleInfoFirstLogin.Value = result.TitleInfo.FirstLogin.ToString();
            titleInfoLastLogin.Value = result.TitleInfo.LastLogin.ToString();

            // An isBanned with no value gives false.
            titleInfoIsBanned.Value = result.TitleInfo.isBanned.GetValueOrDefault();

            // Optional sections that are null clear their variables to empty strings. When stepping
            // through several accounts, a player without, say, Steam linked gets empty Steam
            // values rather than the previous player's.
            if (result.PrivateInfo != null)
                privateInfoEmail.Value = result.PrivateInfo.Email;
            else
                privateInfoEmail.Value = string.Empty;

            // Each optional section below follows the same pattern: copy its fields when the
            // section is present, otherwise write empty strings to all of them.
            if (result.FacebookInfo != null)
            {
                facebookInfoID.Value = result.FacebookInfo.FacebookId;
                facebookInfoName.Value = result.FacebookInfo.FullName;
            }
            else
            {
                facebookInfoID.Value = string.Empty;
                facebookInfoName.Value = string.Empty;
            }

            // Steam currency and activation status go through ToString; ID and country are copied
            // as given.
            if (result.SteamInfo != null)
            {
                steamInfoID.Value = result.SteamInfo.SteamId;
                steamInfoCountry.Value = result.SteamInfo.SteamCountry;
                steamInfoCurrency.Value = result.SteamInfo.SteamCurrency.ToString();
                steamInfoActivation.Value = result.SteamInfo.SteamActivationStatus.ToString();
            }
            else
            {
                steamInfoID.Value = string.Empty;
                steamInfoCountry.Value = string.Empty;
                steamInfoCurrency.Value = string.Empty;
                steamInfoActivation.Value = string.Empty;
            }

            if (result.GameCenterInfo != null)
                gameCenterInfoID.Value = result.GameCenterInfo.GameCenterId;
            else
                gameCenterInfoID.Value = string.Empty;

            // The iOS and Android IDs come from separate sections, so one can be filled while the
            // other is empty.
            if (result.IosDeviceInfo != null)
                iOSInfoDeviceID.Value = result.IosDeviceInfo.IosDeviceId;
            else
                iOSInfoDeviceID.Value = string.Empty;

            if (result.AndroidDeviceInfo != null)
                androidInfoDeviceID.Value = result.AndroidDeviceInfo.AndroidDeviceId;
            else
                androidInfoDeviceID.Value = string.Empty;

            // The Kongregate pair and the PSN pair are each written together, both from their
            // section or both empty.
            if (result.KongregateInfo != null)
            {
                kongregateInfoID.Value = result.KongregateInfo.KongregateId;
                kongregateInfoName.Value = result.KongregateInfo.KongregateName;
            }
            else
            {
                kongregateInfoID.Value = string.Empty;
                kongregateInfoName.Value = string.Empty;
            }

            if (result.PsnInfo != null)
            {
                PSNInfoAccountID.Value = result.PsnInfo.PsnAccountId;
                PSNInfoOnlineID.Value = result.PsnInfo.PsnOnlineId;
            }
            else
            {
                PSNInfoAccountID.Value = string.Empty;
                PSNInfoOnlineID.Value = string.Empty;
            }

            // All four Google outputs are set from one section and are cleared together when it is
            // null.
            if (result.GoogleInfo != null)
            {
                googleInfoID.Value = result.GoogleInfo.GoogleId;
                googleInfoEmail.Value = result.GoogleInfo.GoogleEmail;
                googleInfoGender.Value = result.GoogleInfo.GoogleGender;
                googleInfoLocale.Value = result.GoogleInfo.GoogleLocale;
            }
            else
            {
                googleInfoID.Value = string.Empty;
                googleInfoEmail.Value = string.Empty;
                googleInfoGender.Value = string.Empty;
                googleInfoLocale.Value = string.Empty;
            }

            // XboxInfo and CustomIdInfo each fill one output, or clear it when absent.
            if (result.XboxInfo != null)
                XBOXInfoID.Value = result.XboxInfo.XboxUserId;
            else
                XBOXInfoID.Value = string.Empty;

            if (result.CustomIdInfo != null)
                customIDInfoID.Value = result.CustomIdInfo.CustomId;
            else
                customIDInfoID.Value = string.Empty;

            // Stored last, so it changes only when every copy above has run without throwing.
            storeAccountInfo.Value = info;
            if (log)
                Debug.Log("PVUELog - Getting User Account Info Properties was successful!");

            // Reached only when every read above has succeeded.
            Finish();
        }
    }
}
