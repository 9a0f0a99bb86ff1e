// The project's wrappers for PlayFab server models: each ScriptableObject holds one model, so that
// FsmObject and FsmArray variables can carry it between actions.
using UnityEngine;

namespace WeltaLin.ServerModels
{
    public class CharacterLeaderboardEntry : ScriptableObject { public PlayFab.ServerModels.CharacterLeaderboardEntry characterLeaderboardEntry = new PlayFab.ServerModels.CharacterLeaderboardEntry(); }
    public class PlayerLeaderboardEntry : ScriptableObject { public PlayFab.ServerModels.PlayerLeaderboardEntry playerLeaderboardEntry = new PlayFab.ServerModels.PlayerLeaderboardEntry(); }
    public class PlayerStatistic : ScriptableObject { public PlayFab.ServerModels.PlayerStatistic playerStatistic = new PlayFab.ServerModels.PlayerStatistic(); }
    public class PlayerStatisticVersion : ScriptableObject { public PlayFab.ServerModels.PlayerStatisticVersion playerStatisticVersion = new PlayFab.ServerModels.PlayerStatisticVersion(); }
    public class StatisticValue : ScriptableObject { public PlayFab.ServerModels.StatisticValue statisticValue = new PlayFab.ServerModels.StatisticValue(); }
    public class UserAccountInfo : ScriptableObject { public PlayFab.ServerModels.UserAccountInfo userAccountInfo = new PlayFab.ServerModels.UserAccountInfo(); }
    public class StatisticNameVersion : ScriptableObject { public PlayFab.ServerModels.StatisticNameVersion statisticNameVersion = new PlayFab.ServerModels.StatisticNameVersion(); }
    public class StatisticUpdate : ScriptableObject { public PlayFab.ServerModels.StatisticUpdate statisticUpdate = new PlayFab.ServerModels.StatisticUpdate(); }
}
