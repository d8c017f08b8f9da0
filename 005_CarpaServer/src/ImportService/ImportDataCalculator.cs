using System;

namespace CarpaServer.ImportService
{
    /// <summary>
    /// Prices and quantities are rounded to 4 places and amounts to 2. Math.Round on decimal uses
    /// banker's rounding, so a total of 0.125 rounded to 2 places gives 0.12.
    /// </summary>
    public static class ImportDataCalculator
    {
        /// <summary>
        /// 计算换算价格
        /// </summary>
        /// <param name="price">外币单价</param>
        /// <param name="rate">换算率</param>
        public static decimal CalcConversionPrice(decimal price, decimal rate)
        {
            return Math.Round(price * rate, 4);
        }

        /// <summary>
        /// 计算换算数量
        /// </summary>
        /// <param name="qty">数量</param>
        /// <param name="rate">换算率</param>
        public static decimal CalcConversionQty(decimal qty, decimal rate)
        {
            return Math.Round(qty * rate, 4);
        }

        /// <summary>
        /// 计算本币金额
        /// </summary>
        /// <param name="price">本币单价</param>
        /// <param name="qty">数量</param>
        /// <returns>本币金额</returns>
        public static decimal CalcToal(decimal price, decimal qty)
        {
            return Math.Round(price * qty, 2);
        }

        /// <summary>
        /// 计算单价，折扣单价
        /// </summary>
        /// <param name="price">零售价</param>
        /// <param name="discount">折扣率</param>
        /// <returns>折扣单价</returns>
        public static decimal CalcDiscountPrice(decimal price, decimal discount)
        {
            return Math.Round(price * discount, 4);
        }

        /// <summary>
        /// 计算含税单价
        /// </summary>
        /// <param name="discountprice">折扣单价</param>
        /// <param name="tax">税率</param>
        /// <returns>含税单价</returns>
        public static decimal CalcTaxPrice(decimal discountprice, decimal tax)
        {
            // Tax is a percentage: a price of 100 at a tax of 13 gives 113.0000.
            return Math.Round(discountprice * (1 + tax / 100), 4);
        }
    }
}
