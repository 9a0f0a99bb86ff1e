// Stand-in for the PlayFab SDK's admin API (catalog, stores, inventory, grants, refunds): one method per call the actions make, each handed to the one dispatcher.
using System;
using System.Collections.Generic;
using PlayFab.AdminModels;
using PlayFab.Internal;

namespace PlayFab
{
    public static partial class PlayFabAdminAPI
    {
        /// <summary>
        /// Each method here ignores customData and extraHeaders. The SDK's admin methods first
        /// throw when PlayFabSettings.DeveloperSecretKey is not set, hand customData back on the
        /// result, and send extraHeaders with the request; none of that happens here. Both
        /// callbacks run before the method returns rather than later.
        /// </summary>
        public static void GetCatalogItems(GetCatalogItemsRequest request, Action<GetCatalogItemsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/GetCatalogItems", request, resultCallback, errorCallback);
        public static void SetCatalogItems(UpdateCatalogItemsRequest request, Action<UpdateCatalogItemsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/SetCatalogItems", request, resultCallback, errorCallback);
        public static void UpdateCatalogItems(UpdateCatalogItemsRequest request, Action<UpdateCatalogItemsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/UpdateCatalogItems", request, resultCallback, errorCallback);
        public static void GetStoreItems(GetStoreItemsRequest request, Action<GetStoreItemsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/GetStoreItems", request, resultCallback, errorCallback);
        public static void SetStoreItems(UpdateStoreItemsRequest request, Action<UpdateStoreItemsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/SetStoreItems", request, resultCallback, errorCallback);
        public static void UpdateStoreItems(UpdateStoreItemsRequest request, Action<UpdateStoreItemsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/UpdateStoreItems", request, resultCallback, errorCallback);
        public static void DeleteStore(DeleteStoreRequest request, Action<DeleteStoreResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/DeleteStore", request, resultCallback, errorCallback);
        public static void GetUserInventory(GetUserInventoryRequest request, Action<GetUserInventoryResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/GetUserInventory", request, resultCallback, errorCallback);
        public static void GrantItemsToUsers(GrantItemsToUsersRequest request, Action<GrantItemsToUsersResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/GrantItemsToUsers", request, resultCallback, errorCallback);
        public static void RevokeInventoryItem(RevokeInventoryItemRequest request, Action<RevokeInventoryResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/RevokeInventoryItem", request, resultCallback, errorCallback);
        public static void RefundPurchase(RefundPurchaseRequest request, Action<RefundPurchaseResponse> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/RefundPurchase", request, resultCallback, errorCallback);
        public static void ResolvePurchaseDispute(ResolvePurchaseDisputeRequest request, Action<ResolvePurchaseDisputeResponse> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) => PlayFabHttp.MakeApiCall("/Admin/ResolvePurchaseDispute", request, resultCallback, errorCallback);
    }
}
