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
    }
}
