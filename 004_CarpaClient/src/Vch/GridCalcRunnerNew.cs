using System;
using Carpa.Collections;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据表格计算（新）：在GridCalcRunner的金额、折扣、税额规则上，按单据币种的汇率处理原币单价
    /// （curmsaleprice、curmdiscountprice、curmtaxprice 为原币，price、discountprice、taxprice 为本币）。
    /// </summary>
    public class GridCalcRunnerNew : GridCalcRunner
    {
        private readonly GoodsBillUI pack;

        public GridCalcRunnerNew(GoodsBillUI pack)
            : base(pack)
        {
            this.pack = pack;
        }

        public GridCalcRunnerNew()
        {
        }

        /// <summary>单据汇率：表头汇率的值，没有汇率（本币单据）时为1</summary>
        public decimal ExchangeRate
        {
            get
            {
                decimal rate;
                if (pack == null || pack.ExchangeRate == null || pack.ExchangeRate.Value == null
                    || !decimal.TryParse(pack.ExchangeRate.Value.ToString(), out rate) || rate == 0)
                    return 1;
                return rate;
            }
        }

        /// <summary>原币单价改变：按汇率折成本币单价后重算</summary>
        public void CurmSalePriceChange(IHashObject row)
        {
            if (!ToLocal(row, "curmsaleprice", "price"))
                return;
            PriceChange(row);
        }

        /// <summary>原币折后单价改变：按汇率折成本币折后单价后重算</summary>
        public void CurmDiscountPriceChange(IHashObject row)
        {
            if (!ToLocal(row, "curmdiscountprice", "discountprice"))
                return;
            DiscountPriceChange(row);
        }

        /// <summary>原币含税单价改变：按汇率折成本币含税单价后重算</summary>
        public void CurmTaxPriceChange(IHashObject row)
        {
            if (!ToLocal(row, "curmtaxprice", "taxprice"))
                return;
            TaxPriceChange(row);
        }

        /// <summary>清空行上的各种单价</summary>
        public void ClearAllHashPrice(IHashObject row)
        {
            foreach (string field in new[] { "price", "discountprice", "taxprice", "curmsaleprice", "curmdiscountprice", "curmtaxprice" })
                row[field] = null;
        }

        /// <summary>清空行上的各种金额</summary>
        public void ClearAllHashTotal(IHashObject row)
        {
            foreach (string field in new[] { "total", "discounttotal", "taxtotal", "totaltax" })
                row[field] = null;
        }

        private bool ToLocal(IHashObject row, string curmField, string field)
        {
            decimal? value = row.GetValue<decimal?>(curmField, null);
            if (value == null)
                return false;
            row[field] = Math.roundTo(value * ExchangeRate, DigitConfig.GetRountDigit(DigitType.Price));
            return true;
        }
    }
}
