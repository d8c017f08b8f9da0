namespace CarpaClient
{
    /// <summary>
    /// Named system switches: the order (SysCon's [order]) that SysCon.GetSysCon reads.
    /// </summary>
    public enum SysCons
    {
        // no file numbers these codes; own codes after 145, the highest switch order a file states
        LampSalHisSearch = 146,        // the course report opens the general query condition page
        LampOperaterRptSearch = 147,   // the draft report opens the general query condition page
        PriceAudit = 148,              // price changes wait for audit (the price modify page, 待审核物价调整)
        // no file numbers these codes either: the switches that the system options page saves by order (SystemUserConfigAction, as Merge)
        MergeStatus = 149,             // its FStock box
        CanUseApBalancekz = 150,       // 物流应收结算类型 (its GatheringBtype box)
        MergeBillDist = 151,           // 物流配货启用 (its BillDist box)
        IsPhysicalStock = 152,         // 实物库存启用 (its PhysicalStock box)
        UserStockLocation = 153,       // 启用货位 (its UserStockLocation box)
    }

    /// <summary>
    /// The switches that the system options page (SystemUserConfigAction) saves, by the names it uses: the SysCons orders.
    /// </summary>
    public enum Merge
    {
        MergeStatus = SysCons.MergeStatus,
        CanUseApBalancekz = SysCons.CanUseApBalancekz,
        MergeBillDist = SysCons.MergeBillDist,
        IsPhysicalStock = SysCons.IsPhysicalStock,
        PriceAuditslpriceauth = SysCons.PriceAudit,   // 售价权限 (its PriceAudit box)
        UserStockLocation = SysCons.UserStockLocation,
    }
}
