namespace CarpaServer
{
    /// <summary>
    /// 销售单价类型：PriceType.GetSalePricetype 的序号，依单价类型选择页（PriceTypeSelect）列出的次序
    /// （预设售价1～10 为 1～10，其后零售价、最高售价、最低售价）
    /// </summary>
    public enum SaleType
    {
        RetailPrice = 11,
        MaxSalePrice = 12,
        MinSalePrice = 13
    }

    /// <summary>
    /// 采购单价类型：PriceType.GetBuyPricetype 的序号，依单价类型选择页列出的次序（预设进价1～5 为 1～5，其后最高进价、零售价）
    /// </summary>
    public enum BuyType
    {
        MaxBuyPrice = 6,
        RetailPrice = 7
    }
}
