/*
 * Copies an account-info result, already held in a state-machine object variable, into separate
 * string and bool variables so later states can read each field. OnEnter unwraps the object and
 * always writes the core and title fields. It then fills each linked-identity group only when that
 * group is present. Dates and other non-text values become text through string concatenation.
 * Nothing is fetched from the backend here, so an earlier action must have filled the object
 * first.
 */
using System;
using System.Diagnostics;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
  /// <summary>
  /// All the work of this action happens once, in OnEnter, and its public fields appear in the
  /// editor grouped under the ActionSection headings.
  /// </summary>
  [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
  [Tooltip ("Adds playfab username/password auth to an existing semi-anonymous account created via a 3rd party auth method.")]
  public class PVUEActionsClientGetUserAccountInfoProperties : FsmStateAction
  {
    /// <summary>
    /// userInfo is the only input and is only read. It must hold the wrapper type named in
    /// ObjectType, whose userAccountInfo member carries the data, or the cast in OnEnter fails.
    /// </summary>
    [ActionSection("Request Properties")]

    [UIHint(UIHint.Variable)]
    [Tooltip("Flags for which pieces of info to return for the user.")]
    [ObjectType(typeof(WeltaLin.ClientModels.UserAccountInfo))]
    public FsmObject userInfo;

    /// <summary>
    /// The core and title outputs are overwritten on every entry. The linked-identity outputs
    /// further down change only when their group is present.
    /// </summary>
    [ActionSection("Response Properties")]

    [Tooltip("Unique identifier for the user account. (Read Only)")]
    public FsmString playFabID;

    [Tooltip("Timestamp indicating when the user account was created. (Read Only)")]
    public FsmString created;

    [Tooltip("User account name in the PlayFab service. (Read Only)")]
    public FsmString userName;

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

    [Tooltip("User iOS device information, if an iOS device has been linked. iOS device ID. (Read Only)")]
    public FsmString iOSInfoDeviceID;

    [Tooltip("User Android device information, if an Android device has been linked. Android device ID. (Read Only)")]
    public FsmString androidInfoDeviceID;

    [Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate ID. (Read Only)")]
    public FsmString kongregateInfoID;

    [Tooltip("User Kongregate account information, if a Kongregate account has been linked. Kongregate Username. (Read Only)")]
    public FsmString kongregateInfoName;

    [Tooltip("User Twitch account information, if a Twitch account has been linked. Twitch ID. (Read Only)")]
    public FsmString twitchID;

    [Tooltip("User Twitch account information, if a Twitch account has been linked. Twitch User Name. (Read Only)")]
    public FsmString twitchUsername;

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

    [ActionSection("Miscellaneous Properties")]

    [Tooltip("Gets the error string fired.")]
    public FsmString error;

    /// <summary>
    /// When log is on, a success line goes to the Unity console, and only after every output has
    /// been assigned.
    /// </summary>
    [Tooltip("Turn on the provide the debug info.")]
    public bool log;

    [Tooltip ("Fire this event when a Login error is received.")]
    public FsmEvent errorEvent;

    /// <summary>
    /// Runs once when the state is entered and works only from the object already in userInfo. A
    /// null userInfo value or a missing TitleInfo sets error and fires errorEvent before any output
    /// is written.
    /// </summary>
    public override void OnEnter()
    {
      // This cast throws InvalidCastException if the variable holds any other object type. The
      // actual account record sits one level down, in userAccountInfo.
      var _properties = (WeltaLin.ClientModels.UserAccountInfo)userInfo.Value;
      if (_properties == null || _properties.userAccountInfo == null || _properties.userAccountInfo.TitleInfo == null)
      {
        error.Value = "User Account Info is missing or has no title info.";
        Fsm.Event(errorEvent);
        return;
      }
      var _info = _properties.userAccountInfo;

      playFabID.Value = _info.PlayFabId;
      // Concatenating with an empty string turns the value into its default text form, and a null
      // value becomes an empty string rather than null. A date's text follows the current
      // culture's format.
      created.Value = _info.Created + "";
      userName.Value = _info.Username;

      titleInfoDisplayName.Value = _info.TitleInfo.DisplayName;
      // Origination and the three title timestamps are turned into text the same way, so a missing
      // value arrives as an empty string.
      titleInfoOrigination.Value = _info.TitleInfo.Origination + "";
      titleInfoCreated.Value = _info.TitleInfo.Created + "";
      titleInfoFirstLogin.Value = _info.TitleInfo.FirstLogin + "";
      titleInfoLastLogin.Value = _info.TitleInfo.LastLogin + "";
      // A nullable bool with no value gives false.
      titleInfoIsBanned.Value = _info.TitleInfo.isBanned.GetValueOrDefault();

      // Each linked-identity group below is optional and checked for null before use. Their
      // outputs are cleared first, so an absent group leaves them empty rather than holding, say,
      // a Steam ID written for a previous account.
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

      if(_info.PrivateInfo != null)
      {
        privateInfoEmail.Value = _info.PrivateInfo.Email;
      }

      if(_info.FacebookInfo != null)
      {
        facebookInfoID.Value = _info.FacebookInfo.FacebookId;
        facebookInfoName.Value = _info.FacebookInfo.FullName;
      }

      if(_info.SteamInfo != null)
      {
        steamInfoID.Value = _info.SteamInfo.SteamId;
        steamInfoCountry.Value = _info.SteamInfo.SteamCountry;
        // Currency and activation status are converted by concatenation like the dates, giving
        // their text form, or an empty string when null.
        steamInfoCurrency.Value = _info.SteamInfo.SteamCurrency + "";
        steamInfoActivation.Value = _info.SteamInfo.SteamActivationStatus + "";
      }

      if(_info.GameCenterInfo != null)
      {
        gameCenterInfoID.Value = _info.GameCenterInfo.GameCenterId;
      }

      if(_info.IosDeviceInfo != null)
      {
        iOSInfoDeviceID.Value = _info.IosDeviceInfo.IosDeviceId;
      }

      if(_info.AndroidDeviceInfo != null)
      {
        androidInfoDeviceID.Value = _info.AndroidDeviceInfo.AndroidDeviceId;
      }

      if(_info.KongregateInfo != null){
        kongregateInfoID.Value = _info.KongregateInfo.KongregateId;
        kongregateInfoName.Value = _info.KongregateInfo.KongregateName;
      }

      if(_info.TwitchInfo != null)
      {
        twitchID.Value = _info.TwitchInfo.TwitchId;
        twitchUsername.Value = _info.TwitchInfo.TwitchUserName;
      }

      if(_info.PsnInfo != null)
      {
        PSNInfoAccountID.Value = _info.PsnInfo.PsnAccountId;
        PSNInfoOnlineID.Value = _info.PsnInfo.PsnOnlineId;
      }

      if(_info.GoogleInfo != null)
      {
        googleInfoID.Value = _info.GoogleInfo.GoogleId;
        googleInfoEmail.Value = _info.GoogleInfo.GoogleEmail;
        googleInfoGender.Value = _info.GoogleInfo.GoogleGender;
        googleInfoLocale.Value = _info.GoogleInfo.GoogleLocale;
      }

      if(_info.XboxInfo != null)
      {
        XBOXInfoID.Value = _info.XboxInfo.XboxUserId;
      }

      if(_info.CustomIdInfo != null)
      {
        customIDInfoID.Value = _info.CustomIdInfo.CustomId;
      }

      // Logging is reached only if every assignment above succeeded, since any exception stops
      // OnEnter before this point.
      if (log)
        UnityEngine.Debug.Log("PVUELog - Getting User Account Info Properties was successful (Client)!");
      Finish();
    }
  }
}
