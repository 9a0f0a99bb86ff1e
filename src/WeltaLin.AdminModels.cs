// The project's wrappers for PlayFab admin models: each ScriptableObject holds one model, so that
// FsmObject and FsmArray variables can carry it between actions.
using UnityEngine;

namespace WeltaLin.AdminModels
{
    public class VirtualCurrencyData : ScriptableObject { public PlayFab.AdminModels.VirtualCurrencyData virtualCurrencyData = new PlayFab.AdminModels.VirtualCurrencyData(); }
    public class ResultTableNode : ScriptableObject { public PlayFab.AdminModels.ResultTableNode resultTableNode = new PlayFab.AdminModels.ResultTableNode(); }
    public class RandomResultTable : ScriptableObject { public PlayFab.AdminModels.RandomResultTable randomResultTable = new PlayFab.AdminModels.RandomResultTable(); }
    public class RandomResultTableListing : ScriptableObject { public PlayFab.AdminModels.RandomResultTableListing randomResultTableListing = new PlayFab.AdminModels.RandomResultTableListing(); }
    public class ContentInfo : ScriptableObject { public PlayFab.AdminModels.ContentInfo contentInfo = new PlayFab.AdminModels.ContentInfo(); }
    public class GameModeInfo : ScriptableObject { public PlayFab.AdminModels.GameModeInfo gameModeInfo = new PlayFab.AdminModels.GameModeInfo(); }
}
