// The project's wrappers for PlayFab client models: each ScriptableObject holds one model, so that
// FsmObject and FsmArray variables can carry it between actions.
using UnityEngine;

namespace WeltaLin.ClientModels
{
    public class GetPlayerCombinedInfoRequestParams : ScriptableObject { public PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams getPlayerCombinedInfoRequestParams = new PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams(); }
    public class GetPlayerCombinedInfoResultPayload : ScriptableObject { public PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload getPlayerCombinedInfoResultPayload = new PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload(); }
}
