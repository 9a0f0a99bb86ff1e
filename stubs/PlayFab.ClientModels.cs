// Stand-in for the PlayFab SDK's client models: the classes, members and enums the actions use.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    public enum UserDataPermission { Private, Public }

    public class UserSettings { public bool NeedsAttribution; }

    public class LoginResult
    {
        public string PlayFabId;
        public string SessionTicket;
        public bool NewlyCreated;
        public UserSettings SettingsForUser;
        public DateTime? LastLoginTime;
        public GetPlayerCombinedInfoResultPayload InfoResultPayload;
    }

    public class LoginWithAndroidDeviceIDRequest { public string TitleId; public string AndroidDeviceId; public string OS; public string AndroidDevice; public bool? CreateAccount; }
    public class LoginWithCustomIDRequest { public string TitleId; public string CustomId; public bool? CreateAccount; }
    public class LoginWithEmailAddressRequest { public string TitleId; public string Email; public string Password; }
    public class LoginWithFacebookRequest { public string TitleId; public string AccessToken; public bool? CreateAccount; }
    public class LoginWithGameCenterRequest { public string TitleId; public string PlayerId; public bool? CreateAccount; }
    public class LoginWithIOSDeviceIDRequest { public string TitleId; public string DeviceId; public string OS; public string DeviceModel; public bool? CreateAccount; }
    public class LoginWithKongregateRequest { public string TitleId; public string KongregateId; public string AuthTicket; public bool? CreateAccount; }
    public class LoginWithPlayFabRequest { public string TitleId; public string Username; public string Password; }
    public class LoginWithSteamRequest { public string TitleId; public string SteamTicket; public bool? CreateAccount; }
    /// <summary>
    /// GetPlayerCombinedInfoRequestParams has no members in this stub, so the InfoRequestParameters
    /// sent with this login cannot select anything. In the SDK, that class has flags that choose
    /// which player data comes back with the login.
    /// </summary>
    public class LoginWithTwitchRequest { public string TitleId; public string AccessToken; public bool? CreateAccount; public GetPlayerCombinedInfoRequestParams InfoRequestParameters; }

    public class RegisterPlayFabUserRequest { public string TitleId; public string Username; public string Email; public string Password; public bool? RequireBothUsernameAndEmail; public string DisplayName; }
    public class RegisterPlayFabUserResult { public string PlayFabId; public string SessionTicket; public string Username; public UserSettings SettingsForUser; }

    public class AddUsernamePasswordRequest { public string Username; public string Email; public string Password; }
    public class AddUsernamePasswordResult { public string Username; }

    public partial class GetPlayerCombinedInfoRequestParams { }
    public partial class GetPlayerCombinedInfoResultPayload { }
}
