// The project's wrappers for PlayFab matchmaker models: each ScriptableObject holds one model.
using UnityEngine;

namespace WeltaLin.MatchmakerModels
{
    public class ItemInstance : ScriptableObject { public PlayFab.MatchmakerModels.ItemInstance itemInstance = new PlayFab.MatchmakerModels.ItemInstance(); }
    public class VirtualCurrencyRechargeTime : ScriptableObject { public PlayFab.MatchmakerModels.VirtualCurrencyRechargeTime virtualCurrencyRechargeTime = new PlayFab.MatchmakerModels.VirtualCurrencyRechargeTime(); }
}
