// The project's wrappers for PlayFab client models: each ScriptableObject holds one model, so that
// FsmObject and FsmArray variables can carry it between actions.
using UnityEngine;

namespace WeltaLin.ClientModels
{
    /// <summary>
    /// GetPlayerCombinedInfoRequestParams and its result payload have server twins with the same
    /// short name. An FsmObject field tells them apart only by the class its ObjectType attribute
    /// names, e.g. WeltaLin.ClientModels.GetPlayerCombinedInfoRequestParams.
    /// </summary>
    public class GetPlayerCombinedInfoRequestParams : ScriptableObject { public PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams getPlayerCombinedInfoRequestParams = new PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams(); }
    public class GetPlayerCombinedInfoResultPayload : ScriptableObject { public PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload getPlayerCombinedInfoResultPayload = new PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload(); }
    public class FriendInfo : ScriptableObject { public PlayFab.ClientModels.FriendInfo friendInfo = new PlayFab.ClientModels.FriendInfo(); }
    public class SharedGroupDataRecord : ScriptableObject { public PlayFab.ClientModels.SharedGroupDataRecord sharedGroupDataRecord = new PlayFab.ClientModels.SharedGroupDataRecord(); }
    /// <summary>
    /// Newtonsoft matches JSON keys to this field without regard to case, so "userAccountInfo" and
    /// "UserAccountInfo" both fill the model, while a report writes the field's exact name.
    /// </summary>
    public class UserAccountInfo : ScriptableObject { public PlayFab.ClientModels.UserAccountInfo userAccountInfo = new PlayFab.ClientModels.UserAccountInfo(); }
    public class UserDataRecord : ScriptableObject { public PlayFab.ClientModels.UserDataRecord userDataRecord = new PlayFab.ClientModels.UserDataRecord(); }
    public class TitleNewsItem : ScriptableObject { public PlayFab.ClientModels.TitleNewsItem titleNewsItem = new PlayFab.ClientModels.TitleNewsItem(); }
    public class LogStatement : ScriptableObject { public PlayFab.ClientModels.LogStatement logStatement = new PlayFab.ClientModels.LogStatement(); }
    /// <summary>
    /// A report serializes a wrapper through the runner's serializer, so this one shows its model
    /// under "itemInstance", with null members dropped.
    /// </summary>
    public class ItemInstance : ScriptableObject { public PlayFab.ClientModels.ItemInstance itemInstance = new PlayFab.ClientModels.ItemInstance(); }
    public class VirtualCurrencyRechargeTime : ScriptableObject { public PlayFab.ClientModels.VirtualCurrencyRechargeTime virtualCurrencyRechargeTime = new PlayFab.ClientModels.VirtualCurrencyRechargeTime(); }
    public class CharacterResult : ScriptableObject { public PlayFab.ClientModels.CharacterResult characterResult = new PlayFab.ClientModels.CharacterResult(); }
    public class CharacterInventory : ScriptableObject { public PlayFab.ClientModels.CharacterInventory characterInventory = new PlayFab.ClientModels.CharacterInventory(); }
    public class StatisticValue : ScriptableObject { public PlayFab.ClientModels.StatisticValue statisticValue = new PlayFab.ClientModels.StatisticValue(); }
    public class CharacterLeaderboardEntry : ScriptableObject { public PlayFab.ClientModels.CharacterLeaderboardEntry characterLeaderboardEntry = new PlayFab.ClientModels.CharacterLeaderboardEntry(); }
    /// <summary>
    /// With no ArrayEditor ObjectType, an FsmArray of these entries is read as plain values unless
    /// its first item carries "$type": "WeltaLin.ClientModels.PlayerLeaderboardEntry".
    /// </summary>
    public class PlayerLeaderboardEntry : ScriptableObject { public PlayFab.ClientModels.PlayerLeaderboardEntry playerLeaderboardEntry = new PlayFab.ClientModels.PlayerLeaderboardEntry(); }
    public class StatisticNameVersion : ScriptableObject { public PlayFab.ClientModels.StatisticNameVersion statisticNameVersion = new PlayFab.ClientModels.StatisticNameVersion(); }
    public class StatisticUpdate : ScriptableObject { public PlayFab.ClientModels.StatisticUpdate statisticUpdate = new PlayFab.ClientModels.StatisticUpdate(); }
    public class PlayerStatisticVersion : ScriptableObject { public PlayFab.ClientModels.PlayerStatisticVersion playerStatisticVersion = new PlayFab.ClientModels.PlayerStatisticVersion(); }
    public class GameInfo : ScriptableObject { public PlayFab.ClientModels.GameInfo gameInfo = new PlayFab.ClientModels.GameInfo(); }
    public class TradeInfo : ScriptableObject { public PlayFab.ClientModels.TradeInfo tradeInfo = new PlayFab.ClientModels.TradeInfo(); }
    /// <summary>
    /// "$type" finds wrappers only in the assembly that holds SetUIText, so a scenario can name
    /// these classes only while they build into that assembly.
    /// </summary>
    public class ItemPurchaseRequest : ScriptableObject { public PlayFab.ClientModels.ItemPurchaseRequest itemPurchaseRequest = new PlayFab.ClientModels.ItemPurchaseRequest(); }
    public class CartItem : ScriptableObject { public PlayFab.ClientModels.CartItem cartItem = new PlayFab.ClientModels.CartItem(); }
    public class PaymentOption : ScriptableObject { public PlayFab.ClientModels.PaymentOption paymentOption = new PlayFab.ClientModels.PaymentOption(); }
    /// <summary>
    /// CatalogItem and StoreItem exist in the admin namespace too; they are separate classes, so a
    /// field declared for one can't hold the other.
    /// </summary>
    public class CatalogItem : ScriptableObject { public PlayFab.ClientModels.CatalogItem catalogItem = new PlayFab.ClientModels.CatalogItem(); }
    public class StoreItem : ScriptableObject { public PlayFab.ClientModels.StoreItem storeItem = new PlayFab.ClientModels.StoreItem(); }
    public class RegionInfo : ScriptableObject { public PlayFab.ClientModels.RegionInfo regionInfo = new PlayFab.ClientModels.RegionInfo(); }
}
