// Stand-in for the PlayFab SDK's admin models (virtual currency, random result tables, content, news, title and publisher data, game modes, push setup): the classes, members and enums the actions use.
using System;
using System.Collections.Generic;

namespace PlayFab.AdminModels
{
    public enum ResultTableNodeType { ItemId, TableId }

    public partial class BlankResult { }

    public partial class AddUserVirtualCurrencyRequest { public string PlayFabId; public string VirtualCurrency; public int Amount; }
    public partial class SubtractUserVirtualCurrencyRequest { public string PlayFabId; public string VirtualCurrency; public int Amount; }
    public partial class ModifyUserVirtualCurrencyResult { public string PlayFabId; public string VirtualCurrency; public int BalanceChange; public int Balance; }

    public partial class VirtualCurrencyData { public string CurrencyCode; public string DisplayName; public int? InitialDeposit; public int? RechargeRate; public int? RechargeMax; }
    public partial class AddVirtualCurrencyTypesRequest { public List<VirtualCurrencyData> VirtualCurrencies; }
    public partial class ListVirtualCurrencyTypesRequest { }
    public partial class ListVirtualCurrencyTypesResult { public List<VirtualCurrencyData> VirtualCurrencies; }
    public partial class RemoveVirtualCurrencyTypesRequest { public List<VirtualCurrencyData> VirtualCurrencies; }

    public partial class ResultTableNode { public ResultTableNodeType ResultItemType; public string ResultItem; public int Weight; }
    public partial class RandomResultTable { public string TableId; public List<ResultTableNode> Nodes; }
    public partial class RandomResultTableListing { public string CatalogVersion; public string TableId; public List<ResultTableNode> Nodes; }
    public partial class GetRandomResultTablesRequest { public string CatalogVersion; }
    public partial class GetRandomResultTablesResult { public Dictionary<string, RandomResultTableListing> Tables; }
    public partial class UpdateRandomResultTablesRequest { public string CatalogVersion; public List<RandomResultTable> Tables; }
    public partial class UpdateRandomResultTablesResult { }

    public partial class ContentInfo { public string Key; public uint Size; public DateTime LastModified; }
    public partial class DeleteContentRequest { public string Key; }
    public partial class GetContentListRequest { public string Prefix; }
    public partial class GetContentListResult { public int ItemCount; public uint TotalSize; public List<ContentInfo> Contents; }
    public partial class GetContentUploadUrlRequest { public string Key; public string ContentType; }
    public partial class GetContentUploadUrlResult { public string URL; }

    public partial class AddNewsRequest { public string Title; public string Body; public DateTime? Timestamp; }
    public partial class AddNewsResult { public string NewsId; }

    public partial class GetTitleDataRequest { public List<string> Keys; }
    public partial class GetTitleDataResult { public Dictionary<string, string> Data; }
    public partial class SetTitleDataRequest { public string Key; public string Value; }
    public partial class SetTitleDataResult { }
    public partial class GetPublisherDataRequest { public List<string> Keys; }
    public partial class GetPublisherDataResult { public Dictionary<string, string> Data; }
    public partial class SetPublisherDataRequest { public string Key; public string Value; }
    public partial class SetPublisherDataResult { }

    public partial class GetDataReportRequest { public string ReportName; public int Year; public int Month; public int Day; }
    public partial class GetDataReportResult { public string DownloadUrl; }

    public partial class GameModeInfo { public string Gamemode; public uint MinPlayerCount; public uint MaxPlayerCount; }

    public partial class SetupPushNotificationRequest { public string Name; public string Platform; public string Key; public string Credential; public bool OverwriteOldARN; }
    public partial class SetupPushNotificationResult { }
}
