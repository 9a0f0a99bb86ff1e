// The project's wrappers for PlayFab admin models: each ScriptableObject holds one model, so that
// FsmObject and FsmArray variables can carry it between actions.
using UnityEngine;

namespace WeltaLin.AdminModels
{
    public class PlayerProfile : ScriptableObject { public PlayFab.AdminModels.PlayerProfile playerProfile = new PlayFab.AdminModels.PlayerProfile(); }
    public class AdCampaignAttribution : ScriptableObject { public PlayFab.AdminModels.AdCampaignAttribution adCampaignAttribution = new PlayFab.AdminModels.AdCampaignAttribution(); }
    public class PushNotificationRegistration : ScriptableObject { public PlayFab.AdminModels.PushNotificationRegistration pushNotificationRegistration = new PlayFab.AdminModels.PushNotificationRegistration(); }
    public class PlayerLinkedAccount : ScriptableObject { public PlayFab.AdminModels.PlayerLinkedAccount playerLinkedAccount = new PlayFab.AdminModels.PlayerLinkedAccount(); }
    public class PlayerStatistic : ScriptableObject { public PlayFab.AdminModels.PlayerStatistic playerStatistic = new PlayFab.AdminModels.PlayerStatistic(); }
    public class GetActionGroupResult : ScriptableObject { public PlayFab.AdminModels.GetActionGroupResult getActionGroupResult = new PlayFab.AdminModels.GetActionGroupResult(); }
    public class GetSegmentResult : ScriptableObject { public PlayFab.AdminModels.GetSegmentResult getSegmentResult = new PlayFab.AdminModels.GetSegmentResult(); }
    public class PlayerStatisticDefinition : ScriptableObject { public PlayFab.AdminModels.PlayerStatisticDefinition playerStatisticDefinition = new PlayFab.AdminModels.PlayerStatisticDefinition(); }
    public class PlayerStatisticVersion : ScriptableObject { public PlayFab.AdminModels.PlayerStatisticVersion playerStatisticVersion = new PlayFab.AdminModels.PlayerStatisticVersion(); }
}
