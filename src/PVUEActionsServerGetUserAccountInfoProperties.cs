/*
 * Reads an account record held in a PlayMaker object variable and copies its fields into separate
 * string and bool variables, so later states can use each value on its own. OnEnter does all the
 * work in one pass. It unwraps the object and checks that it has a title section. It then writes
 * the basic and title fields, clears every linked-account output, fills the outputs whose section
 * is present, and finishes. The account data must already be stored in userInfo before this state
 * is entered.
 */
using WeltaLin.ServerModels;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// A PlayMaker state action with no per-frame work: all output is produced inside OnEnter.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
    [Tooltip("Retrieves the User Info properties.")]
    public class PVUEActionsServerGetUserAccountInfoProperties : FsmStateAction
    {
        /// <summary>
        /// Input object variable. OnEnter reads it as the WeltaLin UserAccountInfo wrapper and
        /// takes the error path if it holds another type or nothing.
        /// </summary>
        [ActionSection("Request Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Stored properties of User Account Info.")]
        [ObjectType(typeof(UserAccountInfo))]
        public FsmObject userInfo;

        //RESPONSE
        [ActionSection("Response Properties")]
        [Tooltip("Unique identifier for the user account. (Read Only)")]
        public FsmString playfabIDResponse;
        /// <summary>
        /// Filled with the account's Created value passed through ToString, so its text is that
        /// type's default string form.
        /// </summary>
        [Tooltip("Timestamp indicating when the user account was created. (Read Only)")]
        public FsmString created;
        [Tooltip("User account name in the PlayFab service. (Read Only)")]
        public FsmString userName;

        /// <summary>
        /// This and the other title outputs are written only after OnEnter has confirmed that
        /// TitleInfo exists.
        /// </summary>
        [Tooltip("Title-specific information for the user account. Name of the user, as it is displayed in-game. (Read Only)")]
        public FsmString titleInfoDisplayName;
        [Tooltip("Title-specific information for the user account. Source by which the user first joined the game, if known. (Read Only)")]
        public FsmString titleInfoOrigination;
        /// <summary>
        /// Created, FirstLogin and LastLogin of the title section are each turned into text with
        /// ToString; a nullable that holds no value gives an empty string.
        /// </summary>
        [Tooltip("Title-specific information for the user account. Timestamp indicating when the user was first associated with this game (this can differ significantly from when the user first registered with PlayFab). (Read Only)")]
        public FsmString titleInfoCreated;
        [Tooltip("Title-specific information for the user account. Timestamp indicating when the user first signed into this game (this can differ from the Created timestamp, as other events, such as issuing a beta key to the user, can associate the title to the user). (Read Only)")]
        public FsmString titleInfoFirstLogin;
        [Tooltip("Timestamp for the last user login for this title. (Read Only)")]
        public FsmString titleInfoLastLogin;
        /// <summary>
        /// The only bool output. After a successful run it is always true or false, never a value
        /// left over from an earlier run.
        /// </summary>
        [Tooltip("Boolean indicating whether or not the user is currently banned for a title. (Read Only)")]
        public FsmBool titleInfoIsBanned;

        /// <summary>
        /// Empty after a run on an account without a private section, because OnEnter clears it
        /// before the null check.
        /// </summary>
        [Tooltip("Personal information for the user which is considered more sensitive. This is Email. (Read Only)")]
        public FsmString privateInfoEmail;

        /// <summary>
        /// The two Facebook outputs are written as a pair: both from FacebookInfo when it exists,
        /// both empty otherwise.
        /// </summary>
        [Tooltip("User Facebook information, if a Facebook account has been linked. Facebook identifier. (Read Only)")]
        public FsmString facebookInfoID;
        [Tooltip("User Facebook information, if a Facebook account has been linked. Facebook full name. (Read Only)")]
        public FsmString facebookInfoName;

        /// <summary>
        /// ID and country are copied as given; currency and activation status are turned into text
        /// with ToString.
        /// </summary>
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
        /// Each device ID comes from its own section, so an account can have the iOS ID filled and
        /// the Android ID empty, or the reverse.
        /// </summary>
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

        /// <summary>
        /// All four Google outputs come from the same GoogleInfo section and are cleared together
        /// when it is missing.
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

        /// <summary>
        /// Written only on the error path, with a fixed message; a successful run leaves whatever
        /// text it held before.
        /// </summary>
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        /// <summary>
        /// When true, one success line goes to the Unity console just before Finish; the error path
        /// logs nothing.
        /// </summary>
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        /// <summary>
        /// Sent by OnEnter when userInfo lacks the wrapper, its inner account or its title section.
        /// </summary>
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        /// <summary>
        /// Runs once per state entry. Finish is called only on success; the error path returns
        /// without it and leaves errorEvent to move the state machine on.
        /// </summary>
        public override void OnEnter()
        {
            // userInfo must hold a UserAccountInfo wrapper with title info. The as cast yields
            // null for any other object, and the error path runs before any variable is written.
            UserAccountInfo info = userInfo.Value as UserAccountInfo;
            // The || chain short-circuits, so each member is read only after the one before it was
            // found to be non-null.
            if (info == null || info.userAccountInfo == null || info.userAccountInfo.TitleInfo == null)
            {
                error.Value = "User Account Info is missing or has no title info.";
                Fsm.Event(errorEvent);
                return;
            }

            PlayFab.ServerModels.UserAccountInfo result = info.userAccountInfo;

            playfabIDResponse.Value = result.PlayFabId;

            created.Value = result.Created.ToString();
            userName.Value = result.Username;

            // TitleInfo was checked above, so the account data includes title information.
            titleInfoDisplayName.Value = result.TitleInfo.DisplayName;

            titleInfoOrigination.Value = result.TitleInfo.Origination.ToString();

            titleInfoCreated.Value = result.TitleInfo.Created.ToString();
            titleInfoFirstLogin.Value = result.TitleInfo.FirstLogin.ToString();
            titleInfoLastLogin.Value = result.TitleInfo.LastLogin.ToString();

            // An isBanned with no value gives false.
            titleInfoIsBanned.Value = result.TitleInfo.isBanned.GetValueOrDefault();

            // Each linked-account section from here on is optional. All of their variables are
            // cleared first, so a null section leaves its variables empty.
            privateInfoEmail.Value = "";
            // Everything is cleared before any section is read, so outputs from an earlier run on
            // a different account do not survive into this one.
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
            PSNInfoAccountID.Value = "";
            PSNInfoOnlineID.Value = "";
            googleInfoID.Value = "";
            googleInfoEmail.Value = "";
            googleInfoGender.Value = "";
            googleInfoLocale.Value = "";
            XBOXInfoID.Value = "";
            customIDInfoID.Value = "";

            if (result.PrivateInfo != null)
                privateInfoEmail.Value = result.PrivateInfo.Email;

            if (result.FacebookInfo != null)
            {
                facebookInfoID.Value = result.FacebookInfo.FacebookId;
                facebookInfoName.Value = result.FacebookInfo.FullName;
            }

            if (result.SteamInfo != null)
            {
                steamInfoID.Value = result.SteamInfo.SteamId;
                steamInfoCountry.Value = result.SteamInfo.SteamCountry;
                steamInfoCurrency.Value = result.SteamInfo.SteamCurrency.ToString();
                steamInfoActivation.Value = result.SteamInfo.SteamActivationStatus.ToString();
            }

            if (result.GameCenterInfo != null)
                gameCenterInfoID.Value = result.GameCenterInfo.GameCenterId;

            if (result.IosDeviceInfo != null)
                iOSInfoDeviceID.Value = result.IosDeviceInfo.IosDeviceId;

            if (result.AndroidDeviceInfo != null)
                androidInfoDeviceID.Value = result.AndroidDeviceInfo.AndroidDeviceId;

            if (result.KongregateInfo != null)
            {
                kongregateInfoID.Value = result.KongregateInfo.KongregateId;
                kongregateInfoName.Value = result.KongregateInfo.KongregateName;
            }

            if (result.PsnInfo != null)
            {
                PSNInfoAccountID.Value = result.PsnInfo.PsnAccountId;
                PSNInfoOnlineID.Value = result.PsnInfo.PsnOnlineId;
            }

            if (result.GoogleInfo != null)
            {
                googleInfoID.Value = result.GoogleInfo.GoogleId;
                googleInfoEmail.Value = result.GoogleInfo.GoogleEmail;
                googleInfoGender.Value = result.GoogleInfo.GoogleGender;
                googleInfoLocale.Value = result.GoogleInfo.GoogleLocale;
            }

            if (result.XboxInfo != null)
                XBOXInfoID.Value = result.XboxInfo.XboxUserId;

            if (result.CustomIdInfo != null)
                customIDInfoID.Value = result.CustomIdInfo.CustomId;

            if(log)
                Debug.Log("PVUELog - Getting User Account Info Properties was successful!");

            // Reached only when every read above has succeeded, and marks the action done for this
            // state.
            Finish();
        }
    }
}
