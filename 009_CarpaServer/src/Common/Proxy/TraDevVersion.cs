namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The trade edition (SysData.TraDevVersion) by which the base-info Excel import picks its
    /// template (CreateMenu/ImportExcel).
    /// </summary>
    public enum TraDevVersion
    {
        // no file numbers these codes; own codes after 4, the highest TraDevVersion that a page tests
        HardwareAndTools = 5,   // 五金建材
        ClothArmour = 6,        // 布匹皮革
        PcCommunication = 7,    // 电脑通讯
        Hh2 = 8,                // 辉煌2
        Daily = 9,              // 快消品
        // the editions' names that the base-info pages use (GetGoodsBaseGroup): the template names of ImportExcel
        五金建材 = HardwareAndTools,
        快消品 = Daily,
        // the editions the report pages test (GetGoodsBaseGroup, FrmMDRetailAnaly, Bom_PtypeStat, PhysicalDetail,
        // OneStockLocation, BuyMakeInvoice, as TraDevVersion, Tradevversion, TraVersion, TraDevVersions) that no file numbers: own codes
        布匹皮件 = 10,
        淘宝3C = 11,
        calvonordev = 12,
        少件版 = 13,
        OnlyMainUnitVersion = 14,
        SecondUnitVersion = 15,
        DistributionSell = 16,
        Wholesale = 17,
        Standard = 18,
        Production = 19,
        // the editions that the pages test by their number (SysData.TraDevVersion == 1..4), under the names
        // that other pages give them: read from the comment beside each numbered test (1 副单位数量, 2 明细码/批次,
        // 3 序列号, 4 库位/货位) and from the twin page that tests the number where the name stands
        专业辅助数量 = 1,       // sideqty summed (the 副单位数量 column shows at 1)
        销售版 = 1,             // acceptsideqty checked as ApplyBillPage does at 1
        PG = 2,                 // pgholqty/pgdetail columns (FranchiserBillPage's acceptpgholqty at 2)
        tdvPG = PG,
        订货合并 = PG,          // pgdetailstr merged
        加盟店配送_分仓 = PG,   // pgholqty columns (RationDetailStat at 2)
        SN = 3,                 // the serial-number quantity column (序列号 at 3)
        tdvSn = SN,
        专业序列号 = SN,        // sndetails merged
        商品条码版 = SN,        // accepted serial numbers (ApplyBillPage's SnCheck at 3)
        绩脉 = SN,              // the serial-number entry page loads its serials
        专业密度 = 4,           // kwtypeid compared (仓位 at 4)
        总部版 = 4,             // the row's 货位 checked (kwmancode at 4)
        配送支持多仓库 = 4,     // the kwtypeid column (RationDetailStat at 4)
        专卖版 = 4,             // the row's 货位 bound (GoodsPage.PricesAndBinding: 绑定货位栏位信息)
    }
}
