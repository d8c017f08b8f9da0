using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// The bill types BuyMakeInvoice lists for invoicing, by the names its list gives them: where the
    /// bill-type enums state the same bill (VchType's 进货单, 销售单, ...) the code is theirs.
    /// </summary>
    public enum MyVchTypeB
    {
        PurchaseIn = VchType.进货单,
        PurchaseOut = VchType.进货退货单,
        PurchaseChange = VchType.进货换货单,
        Sale = VchType.销售单,
        SaleReturn = VchType.销售退货单,
        SellingChange = VchType.销售换货单,
        GroupKitSale = VchType.组合套件销售单,
        // the list's bills that no file numbers: own codes after VchType's highest (3008)
        RcvOnBorrow = 3009,        // 借转进货单
        ConsignSettle = 3010,      // 受托结算单
        DistributionReturn = 3011, // 加盟店配送退货单
        DistributionIn = 3012,     // 加盟店配送收货入库单
        OutOnBorrow = 3013,        // 借转销售单
        SaleSettle = 3014,         // 委托结算单
        DistributionSale = 3015,   // 加盟店配送单
        DistributionReturnIn = 3016, // 加盟店配送退货入库单
    }

    /// <summary>
    /// The franchise kind of the account (SysData.MenType; 3 is 未使用加盟店, SystemUserConfigAction).
    /// </summary>
    public enum MenType
    {
        // the kinds BuyMakeInvoice tests that no file numbers: own codes after 3
        DistBranch = 4,
        DistAlliance = 5,
    }
}
