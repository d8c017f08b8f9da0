namespace CarpaServer
{
    /// <summary>
    /// 默认售价中排在预设售价 1 至 10 之后的三种，编号同价格类型表（CarpaServer.Utils.SalePriceTypeList）
    /// </summary>
    public enum SaleType
    {
        RetailPrice = CarpaServer.Utils.SalePriceTypeList.retailprice,
        MaxSalePrice = CarpaServer.Utils.SalePriceTypeList.topsaleprice,
        MinSalePrice = CarpaServer.Utils.SalePriceTypeList.lowsaleprice
    }

    /// <summary>
    /// 默认进价中排在预设进价 1 至 5 之后的两种，编号同进价类型列表（BillUtils.GetBuyPriceTypeList：6 最高进价，7 零售价）
    /// </summary>
    public enum BuyType
    {
        MaxBuyPrice = 6,
        RetailPrice = 7
    }
}
