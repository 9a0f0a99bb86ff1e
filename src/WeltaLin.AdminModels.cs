// The project's wrappers for PlayFab admin models: each ScriptableObject holds one model, so that
// FsmObject and FsmArray variables can carry it between actions.
using UnityEngine;

namespace WeltaLin.AdminModels
{
    public class UserAccountInfo : ScriptableObject { public PlayFab.AdminModels.UserAccountInfo userAccountInfo = new PlayFab.AdminModels.UserAccountInfo(); }
    public class BanRequest : ScriptableObject { public PlayFab.AdminModels.BanRequest banRequest = new PlayFab.AdminModels.BanRequest(); }
    public class UpdateBanRequest : ScriptableObject { public PlayFab.AdminModels.UpdateBanRequest updateBanRequest = new PlayFab.AdminModels.UpdateBanRequest(); }
    public class BanInfo : ScriptableObject { public PlayFab.AdminModels.BanInfo banInfo = new PlayFab.AdminModels.BanInfo(); }
    public class UserDataRecord : ScriptableObject { public PlayFab.AdminModels.UserDataRecord userDataRecord = new PlayFab.AdminModels.UserDataRecord(); }
}
