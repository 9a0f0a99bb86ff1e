// The project's wrappers for PlayFab client models: each ScriptableObject holds one model, so that
// FsmObject and FsmArray variables can carry it between actions.
using UnityEngine;

namespace WeltaLin.ClientModels
{
    public class GetPlayerCombinedInfoRequestParams : ScriptableObject { public PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams getPlayerCombinedInfoRequestParams = new PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams(); }
    public class GetPlayerCombinedInfoResultPayload : ScriptableObject { public PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload getPlayerCombinedInfoResultPayload = new PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload(); }
    public class TradeInfo : ScriptableObject { public PlayFab.ClientModels.TradeInfo tradeInfo = new PlayFab.ClientModels.TradeInfo(); }
    public class VirtualCurrencyRechargeTime : ScriptableObject { public PlayFab.ClientModels.VirtualCurrencyRechargeTime virtualCurrencyRechargeTime = new PlayFab.ClientModels.VirtualCurrencyRechargeTime(); }
    public class ItemInstance : ScriptableObject { public PlayFab.ClientModels.ItemInstance itemInstance = new PlayFab.ClientModels.ItemInstance(); }
    public class ItemPurchaseRequest : ScriptableObject { public PlayFab.ClientModels.ItemPurchaseRequest itemPurchaseRequest = new PlayFab.ClientModels.ItemPurchaseRequest(); }
    public class CartItem : ScriptableObject { public PlayFab.ClientModels.CartItem cartItem = new PlayFab.ClientModels.CartItem(); }
    public class PaymentOption : ScriptableObject { public PlayFab.ClientModels.PaymentOption paymentOption = new PlayFab.ClientModels.PaymentOption(); }
    public class CatalogItem : ScriptableObject { public PlayFab.ClientModels.CatalogItem catalogItem = new PlayFab.ClientModels.CatalogItem(); }
    public class StoreItem : ScriptableObject { public PlayFab.ClientModels.StoreItem storeItem = new PlayFab.ClientModels.StoreItem(); }
    public class RegionInfo : ScriptableObject { public PlayFab.ClientModels.RegionInfo regionInfo = new PlayFab.ClientModels.RegionInfo(); }
}
