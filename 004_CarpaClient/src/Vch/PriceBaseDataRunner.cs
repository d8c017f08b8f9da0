/*
 * Derives a goods line's price fields from whichever one was quoted, working on the passed hash
 * object in place and returning it. The keys are price (before discount), discount (a multiplier),
 * tax (a percentage), curmdiscountprice (price times discount) and curmtaxprice (discounted price
 * grossed up by tax). baojiamode picks the driving field: "0" starts from price, "1" from
 * curmdiscountprice, and any other value from curmtaxprice; the other fields are solved from it.
 * GetPriceByBaojiaMode recomputes the whole chain, while GetPriceByDiscount and GetPriceByTax
 * re-solve fewer fields after a discount or tax edit.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 价格价格规则基础数据计算，根据报价方案计算，乘以扣率，加上税率的具体金额
    /// </summary>
    public static class PriceBaseDataRunner
    {
        /// <summary>
        /// 根据报价方式计算
        /// </summary>
        /// <param name="data"></param>
        /// <param name="flagdiscount">是否带扣率</param>
        /// <param name="flagtax">是否带税金</param>
        /// <returns></returns>
        public static IHashObject GetPriceByBaojiaMode(IHashObject data, bool flagdiscount, bool flagtax)
        {
            // Turning a flag off neutralises its factor instead of skipping it: discount 1 makes
            // curmdiscountprice equal price, and tax 0 makes curmtaxprice equal curmdiscountprice;
            // both writes stay in the caller's object.
            if (!flagdiscount)
                data["discount"] = 1;
            if (!flagtax)
                data["tax"] = 0;

            // Mode "0" example: price 100, discount 0.9, tax 13 gives curmdiscountprice 90 and
            // curmtaxprice 90 × 1.13 = 101.7.
            if (data.GetValue<string>("baojiamode") == "0")
            {
                if (data.GetValue<string>("discount") != "" && data.GetValue<string>("discount") != null)
                {
                    if (data.GetValue<string>("price") != null && data.GetValue<string>("price") != "")
                    {
                        data["curmdiscountprice"] = Convert.ToDecimal(data.GetValue<string>("price")) * Convert.ToDecimal(data.GetValue<string>("discount"));
                        // Tax is read as a string with "0" as fallback, divided by 100 and added
                        // to 1 to form the gross-up factor.
                        data["curmtaxprice"] = Convert.ToDecimal(data.GetValue<string>("price")) * Convert.ToDecimal(data.GetValue<string>("discount")) * (1 + Convert.ToDecimal(data.GetValue<string>("tax","0")) / 100);
                    }
                }
                
                // Only a missing price blanks the derived prices, to empty strings; a missing
                // discount leaves their previous values in place.
                if (data.GetValue<string>("price") == null || data.GetValue<string>("price") == "")
                {
                    data["curmdiscountprice"] = "";
                    data["curmtaxprice"] = "";
                }
            }
            else if (data.GetValue<string>("baojiamode") == "1")
            {
                // Mode "1" works backwards: curmdiscountprice 90 with discount 0.9 gives price
                // 100, and tax 13 gives curmtaxprice 101.7.
                if (data.GetValue<string>("discount") != "" && data.GetValue<string>("discount") != null)
                {
                    if (data.GetValue<string>("curmdiscountprice") != null && data.GetValue<string>("curmdiscountprice") != "")
                    {
                        UIUtils.CheckError(data.GetValue<decimal?>("discount").HasValue && data.GetValue<decimal>("discount") == 0, "扣率不能为0或为空！");
                        // The division has its own zero test, so a zero discount leaves price
                        // unchanged while curmtaxprice is still refreshed on the next line.
                        if (data.GetValue<decimal>("discount", 0) != 0)
                            data["price"] = Convert.ToDecimal(data.GetValue<string>("curmdiscountprice")) / Convert.ToDecimal(data.GetValue<string>("discount"));
                        data["curmtaxprice"] = Convert.ToDecimal(data.GetValue<string>("curmdiscountprice")) * (1 + Convert.ToDecimal(data.GetValue<string>("tax","0")) / 100);
                    }
                }
                
                if (data.GetValue<string>("curmdiscountprice") == null || data.GetValue<string>("curmdiscountprice") == "")
                {
                    data["price"] = "";
                    data["curmtaxprice"] = "";
                }
            }
            else
            {
                // Other modes start from curmtaxprice and test tax rather than discount: 113 at
                // tax 13 gives curmdiscountprice 113 / 1.13 = 100, and discount 0.8 then gives
                // price 100 / 0.8 = 125.
                if (data.GetValue<string>("tax") != "" && data.GetValue<string>("tax") != null)
                {
                    if (data.GetValue<string>("curmtaxprice") != null && data.GetValue<string>("curmtaxprice") != "")
                    {
                        UIUtils.CheckError(data.GetValue<decimal?>("discount").HasValue && data.GetValue<decimal>("discount") == 0, "扣率不能为0或为空！");
                        data["curmdiscountprice"] = Convert.ToDecimal(data.GetValue<string>("curmtaxprice")) / (1 + Convert.ToDecimal(data.GetValue<string>("tax","0")) / 100);
                        // With a zero discount price keeps its previous value, while
                        // curmdiscountprice has already been updated.
                        if (data.GetValue<decimal>("discount", 0) != 0)
                            data["price"] = Convert.ToDecimal(data.GetValue<string>("curmtaxprice")) / (1 + Convert.ToDecimal(data.GetValue<string>("tax","0")) / 100) / Convert.ToDecimal(data.GetValue<string>("discount"));
                    }
                }
                
                // Tests the quoted tax-inclusive price, so an empty quote blanks base and
                // discounted prices.
                if (data.GetValue<string>("curmtaxprice") == null || data.GetValue<string>("curmtaxprice") == "")
                {
                    data["price"] = "";
                    data["curmdiscountprice"] = "";
                }
            }
            // The returned object is the same one that was passed in.
            return data;
        }

        /// <summary>
        /// 根据不含税单价与扣率计算价格
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static IHashObject GetPriceByDiscount(IHashObject data)
        {
            // Runs after a discount edit: tax and discount are used as stored, and a missing
            // discount clears the dependent fields to null rather than to the empty strings used
            // by GetPriceByBaojiaMode.
            if (data.GetValue<string>("baojiamode") == "0")
            {
                if (data.GetValue<string>("discount") != "" && data.GetValue<string>("discount") != null)
                {
                    if (data.GetValue<string>("price") != null && data.GetValue<string>("price") != "")
                    {
                        // Price stays fixed; both prices below it are re-derived from the new
                        // discount.
                        data["curmdiscountprice"] = Convert.ToDecimal(data.GetValue<string>("price")) * Convert.ToDecimal(data.GetValue<string>("discount"));
                        data["curmtaxprice"] = Convert.ToDecimal(data.GetValue<string>("price")) * Convert.ToDecimal(data.GetValue<string>("discount")) * (1 + Convert.ToDecimal(data.GetValue<string>("tax","0")) / 100);
                    }
                }
                
                if (data.GetValue<string>("discount") == "" || data.GetValue<string>("discount") == null)
                {
                    data["curmdiscountprice"] = null;
                    data["curmtaxprice"] = null;
                }
            }
            else if (data.GetValue<string>("baojiamode") == "1")
            {
                // In mode "1" only price depends on discount, so it alone is re-solved as
                // curmdiscountprice / discount; curmtaxprice is left as it was.
                if (data.GetValue<string>("discount") != "" && data.GetValue<string>("discount") != null)
                {
                    if (data.GetValue<string>("curmdiscountprice") != null && data.GetValue<string>("curmdiscountprice") != "")
                    {
                        UIUtils.CheckError(data.GetValue<decimal?>("discount").HasValue && data.GetValue<decimal>("discount") == 0, "扣率不能为0或为空！");
                        data["price"] = Convert.ToDecimal(data.GetValue<string>("curmdiscountprice")) / Convert.ToDecimal(data.GetValue<string>("discount"));
                    }
                }
                
                if (data.GetValue<string>("discount") == "" || data.GetValue<string>("discount") == null)
                {
                    data["price"] = null;
                }
            }
            else
            {
                // Both curmtaxprice and curmdiscountprice stay fixed and only price is re-solved,
                // e.g. 101.7 at tax 13 and discount 0.9 gives 90 / 0.9 = 100.
                if (data.GetValue<string>("discount") != "" && data.GetValue<string>("discount") != null)
                {
                    if (data.GetValue<string>("curmtaxprice") != null && data.GetValue<string>("curmtaxprice") != "")
                    {
                        UIUtils.CheckError(data.GetValue<decimal?>("discount").HasValue && data.GetValue<decimal>("discount") == 0, "扣率不能为0或为空！");
                        data["price"] = Convert.ToDecimal(data.GetValue<string>("curmtaxprice")) / (1 + Convert.ToDecimal(data.GetValue<string>("tax","0")) / 100) / Convert.ToDecimal(data.GetValue<string>("discount"));
                    }
                }
                
                if (data.GetValue<string>("discount") == "" || data.GetValue<string>("discount") == null)
                {
                    data["price"] = null;
                }
            }
            return data;
        }

        /// <summary>
        /// 根据含税进价计算不含税进价与金额
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static IHashObject GetPriceByTax(IHashObject data)
        {
            // Runs after a tax edit; in modes "0" and "1" only curmtaxprice depends on tax, so it
            // is recomputed, or set to null when tax is empty.
            if (data.GetValue<string>("baojiamode") == "0")
            {
                if (data.GetValue<string>("tax") != "" && data.GetValue<string>("tax") != null)
                {
                    if (data.GetValue<string>("price") != null && data.GetValue<string>("price") != "")
                    {
                        // The tax-inclusive price is only recomputed when discount is present.
                        if (data.GetValue<string>("discount") != "" && data.GetValue<string>("discount") != null)
                            data["curmtaxprice"] = Convert.ToDecimal(data.GetValue<string>("price")) * Convert.ToDecimal(data.GetValue<string>("discount")) * (1 + Convert.ToDecimal(data.GetValue<string>("tax","0")) / 100);
                    }
                }
                
                if (data.GetValue<string>("tax") == "" || data.GetValue<string>("tax") == null)
                {
                    data["curmtaxprice"] = null;
                }
            }
            else if (data.GetValue<string>("baojiamode") == "1")
            {
                if (data.GetValue<string>("tax") != "" && data.GetValue<string>("tax") != null)
                {
                    if (data.GetValue<string>("curmdiscountprice") != null && data.GetValue<string>("curmdiscountprice") != "")
                    {
                        // Example: curmdiscountprice 90 at tax 13 gives curmtaxprice 101.7.
                        data["curmtaxprice"] = Convert.ToDecimal(data.GetValue<string>("curmdiscountprice")) * (1 + Convert.ToDecimal(data.GetValue<string>("tax","0")) / 100);
                    }
                }
                
                if (data.GetValue<string>("tax") == "" || data.GetValue<string>("tax") == null)
                {
                    data["curmtaxprice"] = null;
                }
            }
            else
            {
                // With curmtaxprice as the driver, a tax change moves the prices below it instead:
                // 113 at tax 13 gives curmdiscountprice 100, then price is that divided by
                // discount.
                if (data.GetValue<string>("tax") != "" && data.GetValue<string>("tax") != null)
                {
                    if (data.GetValue<string>("curmtaxprice") != null && data.GetValue<string>("curmtaxprice") != "")
                    {
                        UIUtils.CheckError(data.GetValue<decimal?>("discount").HasValue && data.GetValue<decimal>("discount") == 0, "扣率不能为0或为空！");
                        data["curmdiscountprice"] = Convert.ToDecimal(data.GetValue<string>("curmtaxprice")) / (1 + Convert.ToDecimal(data.GetValue<string>("tax","0")) / 100);
                        if (data.GetValue<decimal>("discount", 0) != 0)
                            data["price"] = Convert.ToDecimal(data.GetValue<string>("curmtaxprice")) / (1 + Convert.ToDecimal(data.GetValue<string>("tax","0")) / 100) / Convert.ToDecimal(data.GetValue<string>("discount"));
                    }
                }
                
                // An empty tax clears both values solved from curmtaxprice, leaving curmtaxprice
                // itself untouched.
                if (data.GetValue<string>("tax") == "" || data.GetValue<string>("tax") == null)
                {
                    data["curmdiscountprice"] = null;
                    data["price"] = null;
                }
            }
            return data;
        }
    }
}
