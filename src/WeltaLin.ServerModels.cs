// The project's wrappers for PlayFab server models: each ScriptableObject holds one model, so that
// FsmObject and FsmArray variables can carry it between actions.
using UnityEngine;

namespace WeltaLin.ServerModels
{
    public class UpdateBanRequest : ScriptableObject { public PlayFab.ServerModels.UpdateBanRequest updateBanRequest = new PlayFab.ServerModels.UpdateBanRequest(); }
    public class BanInfo : ScriptableObject { public PlayFab.ServerModels.BanInfo banInfo = new PlayFab.ServerModels.BanInfo(); }
    public class UserDataRecord : ScriptableObject { public PlayFab.ServerModels.UserDataRecord userDataRecord = new PlayFab.ServerModels.UserDataRecord(); }
    public class PlayerLeaderboardEntry : ScriptableObject { public PlayFab.ServerModels.PlayerLeaderboardEntry playerLeaderboardEntry = new PlayFab.ServerModels.PlayerLeaderboardEntry(); }
    public class GetPlayerCombinedInfoRequestParams : ScriptableObject { public PlayFab.ServerModels.GetPlayerCombinedInfoRequestParams getPlayerCombinedInfoRequestParams = new PlayFab.ServerModels.GetPlayerCombinedInfoRequestParams(); }
    public class GetPlayerCombinedInfoResultPayload : ScriptableObject { public PlayFab.ServerModels.GetPlayerCombinedInfoResultPayload getPlayerCombinedInfoResultPayload = new PlayFab.ServerModels.GetPlayerCombinedInfoResultPayload(); }
    public class PlayerStatisticVersion : ScriptableObject { public PlayFab.ServerModels.PlayerStatisticVersion playerStatisticVersion = new PlayFab.ServerModels.PlayerStatisticVersion(); }
    public class StatisticNameVersion : ScriptableObject { public PlayFab.ServerModels.StatisticNameVersion statisticNameVersion = new PlayFab.ServerModels.StatisticNameVersion(); }
    public class StatisticValue : ScriptableObject { public PlayFab.ServerModels.StatisticValue statisticValue = new PlayFab.ServerModels.StatisticValue(); }
    public class TitleNewsItem : ScriptableObject { public PlayFab.ServerModels.TitleNewsItem titleNewsItem = new PlayFab.ServerModels.TitleNewsItem(); }
}
