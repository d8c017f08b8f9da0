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
    }
}
