/*
 * Numbers the buy and sale price kinds from one: the five preset buy prices are 1 to 5,
 * TopBuyPrice is 6 and sale prices follow from 7.
 */
namespace CarpaServer.Proxy
{
    public enum PriceEnum
    {
        PreBuyPrice1=1,
        PreBuyPrice2,
        PreBuyPrice3,
        PreBuyPrice4,
        PreBuyPrice5,
        TopBuyPrice,
        /// <summary>
        /// PreSalePrice1 is 7 here, while SalePriceTypeList starts presaleprice1 at 1.
        /// </summary>
        PreSalePrice1,
        PreSalePrice2,
        PreSalePrice3,
        PreSalePrice4,
        PreSalePrice5,
        PreSalePrice6,
        PreSalePrice7,
        PreSalePrice8,
        PreSalePrice9,
        PreSalePrice10,
        RetailPrice,
        TopSalePrice,
        LowSalePrice
    }
}
