/*
 * Reads one player's account record from the backend's server API and spreads it over PlayMaker
 * output variables, one per field. OnEnter sends a request holding only the given backend ID. The
 * success callback always copies the core and title-specific fields. It then copies each
 * linked-account section, such as Facebook, Steam or Google, only when that section is present in
 * the reply. Outputs for absent sections are never touched, so they keep whatever a previous run
 * or the designer left in them. Finish is called only after every copy is done; a failure stores
 * the error text and fires errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ServerModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Every output below is written only from the success callback in OnEnter, and many only when
    /// the matching section is in the reply. An output is current only when its section was present
    /// in the last successful run.
    /// </summary>
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Server")]
    [Tooltip("Retrieves the relevant details for a specified user.")]
    public class PVUEActionsServerGetUserAccountInfo : FsmStateAction
    {
        #region Declarations
        //Request Properties
        [ActionSection("Request Properties")]

        //*String - Unique PlayFab assigned ID of the user on whom the operation will be performed.
        [RequiredField]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString PlayfabID;

        //Response Properties
        [ActionSection("Response Properties")]

        //*String - Get the Unique identifier for the user account. (Read Only)
        [Tooltip("Unique identifier for the user account. (Read Only)")]
        public FsmString thePlayFabID;

        //*String - Get the Timestamp indicating when the user account was created. (Read Only)
        [Tooltip("Timestamp indicating when the user account was created. (Read Only)")]
        public FsmString created;

        //*String - Get the User account name in the PlayFab service. (Read Only)
        [Tooltip("User account name in the PlayFab service. (Read Only)")]
        public FsmString userName;

        //*String - Get the Name of the user, as it is displayed in-game. (Read Only)
        [Tooltip("Title-specific information for the user account. Name of the user, as it is displayed in-game. (Read Only)")]
        public FsmString titleInfoDisplayName;

        //*String - Get the Source by which the user first joined the game, if known. (Read Only)
        [Tooltip("Title-specific information for the user account. Source by which the user first joined the game, if known. (Read Only)")]
        public FsmString titleInfoOrigination;

        //*String - Get the Timestamp indicating when the user was first associated with this game (this can differ significantly from when the user first registered with PlayFab). (Read Only)
        [Tooltip("Title-specific information for the user account. Timestamp indicating when the user was first associated with this game (this can differ significantly from when the user first registered with PlayFab). (Read Only)")]
        public FsmString titleInfoCreated;

        //*String - Get the Timestamp indicating when the user first signed into this game (this can differ from the Created timestamp, as other events, such as issuing a beta key to the user, can associate the title to the user). (Read Only)
        [Tooltip("Title-specific information for the user account. Timestamp indicating when the user first signed into this game (this can differ from the Created timestamp, as other events, such as issuing a beta key to the user, can associate the title to the user). (Read Only)")]
        public FsmString titleInfoFirstLogin;

        //*String - Get the Timestamp for the last user login for this title. (Read Only)
        [Tooltip("Timestamp for the last user login for this title. (Read Only)")]
        public FsmString titleInfoLastLogin;

        //*Bool - Get the Boolean indicating whether or not the user is currently banned for a title. (Read Only)
        [Tooltip("Boolean indicating whether or not the user is currently banned for a title. (Read Only)")]
        public FsmBool titleInfoIsBanned;

        //*String - Get the Personal information for the user which is considered more sensitive. This is Email. (Read Only)
        [Tooltip("Personal information for the user which is considered more sensitive. This is Email. (Read Only)")]
        public FsmString privateInfoEmail;

        //*String - Get the User Facebook information, if a Facebook account has been linked. Facebook identifier. (Read Only)
        [Tooltip("User Facebook information, if a Facebook account has been linked. Facebook identifier. (Read Only)")]
        public FsmString facebookInfoID;

        //*String - Get the User Facebook information, if a Facebook account has been linked. Facebook full name. (Read Only)
        [Tooltip("User Facebook information, if a Facebook account has been linked. Facebook full name. (Read Only)")]
        public FsmString facebookInfoName;

        //*String - Get the User Steam information, if a Steam account has been linked. Steam identifier. (Read Only)
        [Tooltip("User Steam information, if a Steam account has been linked. Steam identifier. (Read Only)")]
        public FsmString steamInfoID;

        //*String - Get the User Steam information, if a Steam account has been linked. The country in which the player resides, from Steam data. (Read Only)
        [Tooltip("User Steam information, if a Steam account has been linked. The country in which the player resides, from Steam data. (Read Only)")]
        public FsmString steamInfoCountry;

        //*String - Get the User Steam information, if a Steam account has been linked. Currency type set in the user Steam account. (Read Only)
        [Tooltip("User Steam information, if a Steam account has been linked. Currency type set in the user Steam account. (Read Only)")]
        public FsmString steamInfoCurrency;

        //*String - Get the User Steam information, if a Steam account has been linked. What stage of game ownership the user is listed as being in, from Steam. (Read Only)
        [Tooltip("User Steam information, if a Steam account has been linked. What stage of game ownership the user is listed as being in, from Steam. (Read Only)")]
        public FsmString steamInfoActivation;

        //*String - Get the User Gamecenter information, if a Gamecenter account has been linked. Gamecenter identifier. (Read Only)
        [Tooltip("User Gamecenter information, if a Gamecenter account has been linked. Gamecenter identifier. (Read Only)")]
        public FsmString gameCenterInfoID;

        //*String - Get the User iOS device information, if an iOS device has been linked. iOS device ID. (Read Only)
        [Tooltip("User iOS device information, if an iOS device has been linked. iOS device ID. (Read Only)")]
        public FsmString iOSInfoDeviceID;

        //*String - Get the User Android device information, if an Android device has been linked. Android device ID. (Read Only)
        [Tooltip("User Android device information, if an Android device has been linked. Android device ID. (Read Only)")]
        public FsmString androidInfoDeviceID;

        //*String - Get the User Kongregate account information, if a Kongregate account has been linked. Kongregate ID. (Read Only)
        [Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate ID. (Read Only)")]
        public FsmString kongregateInfoID;

        //*String - Get the User Kongregate account information, if a Kongregate account has been linked. Kongregate Username. (Read Only)
        [Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate Username. (Read Only)")]
        public FsmString kongregateInfoName;

        //*String - Get the User PSN account information, if a PSN account has been linked. PSN account ID. (Read Only)
        [Tooltip("User PSN account information, if a PSN account has been linked. PSN account ID. (Read Only)")]
        public FsmString PSNInfoAccountID;

        //*String - Get the User PSN account information, if a PSN account has been linked. PSN online ID. (Read Only)
        [Tooltip("User PSN account information, if a PSN account has been linked. PSN online ID. (Read Only)")]
        public FsmString PSNInfoOnlineID;

        //*String - Get the User Google account information, if a Google account has been linked. Google ID. (Read Only)
        [Tooltip("User Google account information, if a Google account has been linked. Google ID. (Read Only)")]
        public FsmString googleInfoID;

        //*String - Get the User Google account information, if a Google account has been linked. Email address of the Google account. (Read Only)
        [Tooltip("User Google account information, if a Google account has been linked. Email address of the Google account. (Read Only)")]
        public FsmString googleInfoEmail;

        //*String - Get the User Google account information, if a Google account has been linked. Locale of the Google account. (Read Only)
        [Tooltip("User Google account information, if a Google account has been linked. Locale of the Google account. (Read Only)")]
        public FsmString googleInfoLocale;

        //*String - Get the User Google account information, if a Google account has been linked. Gender information of the Google account. (Read Only)
        [Tooltip("User Google account information, if a Google account has been linked. Gender information of the Google account. (Read Only)")]
        public FsmString googleInfoGender;

        //*String - Get the User XBox account information, if a XBox account has been linked. XBox user ID. (Read Only)
        [Tooltip("User XBox account information, if a XBox account has been linked. XBox user ID. (Read Only)")]
        public FsmString XBOXInfoID;

        //*String - Get the Custom ID information, if a custom ID has been assigned. Custom ID. (Read Only)
        [Tooltip("Custom ID information, if a custom ID has been assigned. Custom ID. (Read Only)")]
        public FsmString customIDInfoID;

        //Miscellaneous Properties
        [ActionSection("Miscellaneous Properties")]

        //*FsmString - Error log
        [Tooltip("Gets the error string fired.")]
        public FsmString error;

        //*Bool - Turn Logging on and off
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;

        //*Event - Fire an event when there is an error
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        #endregion

        /// <summary>
        /// Runs when the state is entered. The request goes out asynchronously, OnEnter returns at
        /// once, and the state stays in this action until a callback runs.
        /// </summary>
        public override void OnEnter()
        {
            // The request names the player by backend ID only. thePlayFabID below is filled from
            // the reply, not copied from this input.
            GetUserAccountInfoRequest getUserAccount = new GetUserAccountInfoRequest()
            {
                PlayFabId = PlayfabID.Value
            };

            // The success callback reads result.UserInfo and its TitleInfo without null checks, so
            // it expects both in every reply. Only the linked-account sections further down are
            // guarded.
            PlayFabServerAPI.GetUserAccountInfo(getUserAccount, result =>
            {
                //https://www.playfab.com/resources/Artichoke/api/Server/GetUserAccountInfo
                thePlayFabID.Value = result.UserInfo.PlayFabId;
                // Values that are not strings are turned into text with ToString, so the text,
                // such as the layout of a timestamp, is whatever that type's ToString gives. Later
                // states that compare these strings must expect that form.
                created.Value = result.UserInfo.Created.ToString();
                userName.Value = result.UserInfo.Username;
                titleInfoDisplayName.Value = result.UserInfo.TitleInfo.DisplayName;
                // Origination is kept only as text, so later states compare it as a string rather
                // than as a typed value.
                titleInfoOrigination.Value = result.UserInfo.TitleInfo.Origination.ToString();
                // titleInfoCreated comes from the title-specific block and is a separate value
                // from created above, which is read from UserInfo itself.
                titleInfoCreated.Value = result.UserInfo.TitleInfo.Created.ToString();
                titleInfoFirstLogin.Value = result.UserInfo.TitleInfo.FirstLogin.ToString();
                titleInfoLastLogin.Value = result.UserInfo.TitleInfo.LastLogin.ToString();
                // isBanned is read through .Value, which this code can do only on a nullable bool.
                // Reading .Value on an empty nullable throws InvalidOperationException inside the
                // callback, so the ban flag is copied only when the reply includes it.
                if (result.UserInfo.TitleInfo.isBanned.HasValue)
                titleInfoIsBanned.Value = result.UserInfo.TitleInfo.isBanned.Value;
                // From here on, each linked-account section is copied only when present, and a
                // missing section does not clear its outputs. For example, if a run for player A
                // fills googleInfoEmail and a later successful run for player B has no Google
                // link, googleInfoEmail still shows A's address.
                if(result.UserInfo.PrivateInfo != null)
                {
                    // Email lives in PrivateInfo, so it is refreshed only when that section came
                    // back.
                    privateInfoEmail.Value = result.UserInfo.PrivateInfo.Email;
                }
                if(result.UserInfo.FacebookInfo != null)
                {
                    // The ID and full name are written together, so after a run where the section
                    // is present, both describe the same Facebook link.
                    facebookInfoID.Value = result.UserInfo.FacebookInfo.FacebookId;
                    facebookInfoName.Value = result.UserInfo.FacebookInfo.FullName;
                }
                if(result.UserInfo.SteamInfo != null)
                {
                    // All four Steam outputs change together. Country is copied as a string, while
                    // currency and activation status go through ToString.
                    steamInfoID.Value = result.UserInfo.SteamInfo.SteamId;
                    steamInfoCountry.Value = result.UserInfo.SteamInfo.SteamCountry;
                    steamInfoCurrency.Value = result.UserInfo.SteamInfo.SteamCurrency.ToString();
                    steamInfoActivation.Value = result.UserInfo.SteamInfo.SteamActivationStatus.ToString();
                }
                if (result.UserInfo.GameCenterInfo != null)
                {
                    // Game Center, iOS and Android each fill a single output and follow the same
                    // rule: refreshed when present, otherwise left untouched.
                    gameCenterInfoID.Value = result.UserInfo.GameCenterInfo.GameCenterId;
                }
                if (result.UserInfo.IosDeviceInfo != null)
                {
                    iOSInfoDeviceID.Value = result.UserInfo.IosDeviceInfo.IosDeviceId;
                }
                if(result.UserInfo.AndroidDeviceInfo != null)
                {
                    androidInfoDeviceID.Value = result.UserInfo.AndroidDeviceInfo.AndroidDeviceId;
                }
                if(result.UserInfo.KongregateInfo != null)
                {
                    // The Kongregate ID and name are written as a pair from the same section.
                    kongregateInfoID.Value = result.UserInfo.KongregateInfo.KongregateId;
                    kongregateInfoName.Value = result.UserInfo.KongregateInfo.KongregateName;
                }
                if(result.UserInfo.PsnInfo != null)
                {
                    // Both PSN IDs come from one section, so they always refresh together.
                    PSNInfoAccountID.Value = result.UserInfo.PsnInfo.PsnAccountId;
                    PSNInfoOnlineID.Value = result.UserInfo.PsnInfo.PsnOnlineId;
                }
                if (result.UserInfo.GoogleInfo != null)
                {
                    // The four Google outputs refresh together from one section. Each line writes
                    // its own variable, so the order of these assignments has no effect.
                    googleInfoID.Value = result.UserInfo.GoogleInfo.GoogleId;
                    googleInfoEmail.Value = result.UserInfo.GoogleInfo.GoogleEmail;
                    googleInfoGender.Value = result.UserInfo.GoogleInfo.GoogleGender;
                    googleInfoLocale.Value = result.UserInfo.GoogleInfo.GoogleLocale;
                }
                if(result.UserInfo.XboxInfo != null)
                {
                    // Only the Xbox user ID is exposed from this section.
                    XBOXInfoID.Value = result.UserInfo.XboxInfo.XboxUserId;
                }
                if(result.UserInfo.CustomIdInfo != null)
                {
                    // Custom ID is the last optional section. After it, every output that will
                    // change in this run has been written.
                    customIDInfoID.Value = result.UserInfo.CustomIdInfo.CustomId;
                }
                // Only the success message depends on log; the error message below is always
                // written.
                if(log)
                Debug.Log("PVUELog - Getting User Account Info was successful!");
                // Finish comes after all the copies, so the following states see a complete set of
                // refreshed outputs.
                Finish();
            }, (errorCall) =>
            {
                // On failure no output except error is touched, and Finish is not called, so
                // leaving the state depends on errorEvent having a transition.
                Debug.Log("PVUELog - There was an error Getting User Account Info! The error is: '" + errorCall.Error + "'!");
                // The text form of errorCall.Error is what ends up in error.
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            });
        }
    }
}
