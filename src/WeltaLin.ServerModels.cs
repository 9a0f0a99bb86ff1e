// The project's wrappers for PlayFab server models: each ScriptableObject holds one model, so that
// FsmObject and FsmArray variables can carry it between actions.
using UnityEngine;

namespace WeltaLin.ServerModels
{
    public class RandomResultTableListing : ScriptableObject { public PlayFab.ServerModels.RandomResultTableListing randomResultTableListing = new PlayFab.ServerModels.RandomResultTableListing(); }
    public class CatalogItem : ScriptableObject { public PlayFab.ServerModels.CatalogItem catalogItem = new PlayFab.ServerModels.CatalogItem(); }
    public class ItemInstance : ScriptableObject { public PlayFab.ServerModels.ItemInstance itemInstance = new PlayFab.ServerModels.ItemInstance(); }
    public class VirtualCurrencyRechargeTime : ScriptableObject { public PlayFab.ServerModels.VirtualCurrencyRechargeTime virtualCurrencyRechargeTime = new PlayFab.ServerModels.VirtualCurrencyRechargeTime(); }
    public class GrantedItemInstance : ScriptableObject { public PlayFab.ServerModels.GrantedItemInstance grantedItemInstance = new PlayFab.ServerModels.GrantedItemInstance(); }
    public class ItemGrant : ScriptableObject { public PlayFab.ServerModels.ItemGrant itemGrant = new PlayFab.ServerModels.ItemGrant(); }
    public class CharacterResult : ScriptableObject { public PlayFab.ServerModels.CharacterResult characterResult = new PlayFab.ServerModels.CharacterResult(); }
}
