using System;
using Carpa.Collections;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据表格计算（新）：在GridCalcRunner的金额、折扣、税额规则上，按单据币种的汇率处理原币单价
    /// （curmsaleprice、curmdiscountprice、curmtaxprice 为原币，price、discountprice、taxprice 为本币）。
    /// </summary>
    public partial class GridCalcRunnerNew : GridCalcRunner
    {
        private readonly GoodsBillUI pack;

        /// <summary>
        /// The price fields a calculation in progress marks (NumericComputeStateScope sets it and
        /// clears it when the scope ends).
        /// </summary>
        public NumericComputeState State { get; set; }

        public GridCalcRunnerNew(GoodsBillUI pack)
            : base(pack)
        {
            this.pack = pack;
        }

        public GridCalcRunnerNew()
        {
        }

        /// <summary>有单据界面（由单据构造）时为true</summary>
        public bool HasPack
        {
            get { return pack != null; }
        }

        /// <summary>单据的页面服务（单据窗体的Service），没有单据界面时为null</summary>
        public Carpa.Net.PageServiceProxy PackService
        {
            get { return pack == null ? null : pack.Form.Service; }
        }

        /// <summary>单据窗体的ServerContext</summary>
        public IHashObject PackServerContext
        {
            get { return pack.Form.ServerContext; }
        }

        /// <summary>单据窗体当前的表头数据</summary>
        public IHashObject PackSaveData
        {
            get { return pack.Form.SaveData(); }
        }

        /// <summary>重新应用单据的币种（取价前汇率要是当前的）</summary>
        public void refreshCurrency()
        {
            if (pack != null)
                pack.TriggerCurrency();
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

        /// <summary>
        /// 数量改变（由序列号、到货数量等改写数量后）：重算金额、折后金额、含税金额、副单位，以及成本金额
        /// </summary>
        public void NewQtyChange(IHashObject row)
        {
            QtyChange(row);
            _CalcCostTotal(row);
        }

        /// <summary>辅助计量数量改变（NewQtyChange 的辅助计量版，即 MQtyChange：它已经过 NewQtyChange 算成本金额）</summary>
        public void NewMqtyChange(IHashObject row)
        {
            MQtyChange(row);
        }

        /// <summary>
        /// 辅助计量数量改变（mqty，单位munit，1munit=munitrate个基本单位）：求基本数量和辅助单位数量后重算。
        /// 例如3箱、比率12：qty为36。
        /// </summary>
        public void MQtyChange(IHashObject row)
        {
            decimal? mqty = row.GetValue<decimal?>("mqty", null);
            decimal rate = row.GetValue<decimal>("munitrate", 1);
            row["qty"] = mqty == null || rate == 1 ? mqty : (mqty * rate).ToQty();
            _calcNQty(row);
            NewQtyChange(row);
            SetAssistantUnit(row);
        }

        /// <summary>基本数量折成辅助计量数量：比率为0时不变，为1时相同，例如36个、比率12为3箱</summary>
        public void _calcMQty(IHashObject row)
        {
            decimal rate = row.GetValue<decimal>("munitrate", 0);
            if (rate == 0)
                return;
            decimal? qty = row.GetValue<decimal?>("qty", null);
            row["mqty"] = qty == null || rate == 1 ? qty : (qty / rate).ToQty();
        }

        /// <summary>辅助计量数量折成基本数量：比率为1时相同，否则为数量×比率（CalcFunction.MQtyToQty），例如3箱、比率12为36个</summary>
        public void _calcQty(IHashObject row)
        {
            decimal? mqty = row.GetValue<decimal?>("mqty", null);
            decimal rate = row.GetValue<decimal>("munitrate", 1);
            row["qty"] = rate == 1 ? mqty : (mqty * rate).ToQty();
        }

        /// <summary>
        /// 币种（汇率）改变后的一行：有原币单价的行按当前汇率重算（OtherOutBillAction.CurrencyChange 对每行做的）
        /// </summary>
        public void CurrencyChange(IHashObject row)
        {
            if (string.IsNullOrEmpty(row.GetValue<string>("curmsaleprice")))
                return;
            CurmSalePriceChange(row);
        }

        /// <summary>
        /// 基本数量折成辅助单位数量（nqty，单位nunit，1nunit=unitrate个基本单位）：没有辅助单位时清空，
        /// 比率为0（按主计量单位管理）时为0
        /// </summary>
        public void _calcNQty(IHashObject row)
        {
            decimal? qty = row.GetValue<decimal?>("qty", null);
            if (qty == null)
            {
                row["nqty"] = null;
                return;
            }
            if (string.IsNullOrEmpty(row.GetValue<string>("nunit", null)))
            {
                row["unitrate"] = null;
                row["nqty"] = null;
                return;
            }
            decimal rate = row.GetValue<decimal>("unitrate", 0);
            if (rate == 0)
            {
                row["unitrate"] = 0;
                row["nqty"] = 0;
            }
            else
                row["nqty"] = rate == 1 ? qty : (qty / rate).ToQty();
        }

        /// <summary>整单折扣写入行的折扣后：按折扣重算折后单价、含税单价和金额（折扣为空时不处理）</summary>
        public void AllDiscountChange(IHashObject row)
        {
            if (string.IsNullOrEmpty(row.GetValue<string>("discount")))
                return;
            _calcDiscountPrice(row);
            _calcTaxPrice(row);
        }

        /// <summary>整单税率写入行的税率后：重算含税单价和金额（税率为空时不处理）</summary>
        public void AllTaxChange(IHashObject row)
        {
            if (string.IsNullOrEmpty(row.GetValue<string>("tax")))
                return;
            _calcTaxPrice(row);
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

        /// <summary>
        /// 副单位显示：unitone 为基本单位，unittwo 为辅助单位（1unittwo=unitrate unitone），isunittwo 为1时数量按辅助单位录入。
        /// 例如比率12、数量30个：assistantunit 为"2箱6个"，assistantunit1 为"2.5箱"。没有双单位或比率为0时不处理。
        /// </summary>
        public void SetAssistantUnit(IHashObject row)
        {
            string unitone = row.GetValue<string>("unitone", null), unittwo = row.GetValue<string>("unittwo", null);
            decimal rate = row.GetValue<decimal>("unitrate", 0);
            if (string.IsNullOrEmpty(unitone) || string.IsNullOrEmpty(unittwo) || rate == 0)
                return;
            decimal? qty = row.GetValue<decimal?>("qty", null);
            if (qty == null)
            {
                row["assistantunit"] = null;
                row["assistantunit1"] = null;
                return;
            }
            decimal whole, inTwo, remainder;
            if (row.GetValue<int>("isunittwo", 0) == 1)
            {
                whole = System.Math.Floor(qty.Value);
                inTwo = qty.Value;
                remainder = Math.roundTo((qty.Value - whole) * rate, 4);
            }
            else
            {
                // 负数按绝对值取整，保持数量的符号：-30 得 -2 箱 -6 个
                whole = System.Math.Sign(qty.Value) * System.Math.Floor(System.Math.Abs(qty.Value) / rate);
                inTwo = Math.roundTo(qty.Value / rate, 4);
                remainder = qty.Value - whole * rate;
            }
            row["assistantunit"] = string.Format("{0}{1}{2}{3}", whole, unittwo, remainder.ToString("0.####"), unitone);
            row["assistantunit1"] = string.Format("{0}{1}", inTwo.ToString("0.####"), unittwo);
        }

        /// <summary>原币基本单位单价改变(nsaleprice)：计量单位单价为其×计量单位比率，再按单价重算</summary>
        public void NSalePriceChange(IHashObject row)
        {
            row["curmsaleprice"] = row.GetValue<decimal?>("nsaleprice", null) * row.GetValue<decimal>("munitrate", 1);
            CurmSalePriceChange(row);
        }

        /// <summary>原币基本单位折后单价改变(ndiscountprice)：计量单位折后单价为其×计量单位比率，再按折后单价重算</summary>
        public void NDiscountPriceChange(IHashObject row)
        {
            row["curmdiscountprice"] = row.GetValue<decimal?>("ndiscountprice", null) * row.GetValue<decimal>("munitrate", 1);
            CurmDiscountPriceChange(row);
        }

        /// <summary>原币金额改变(nsaletotal)：单价为金额÷计量单位数量，再按单价重算</summary>
        public void NSaleTotalChange(IHashObject row)
        {
            PriceFromTotal(row, "nsaletotal", "curmsaleprice", CurmSalePriceChange);
        }

        /// <summary>原币折后金额改变(ntotal)：折后单价为折后金额÷计量单位数量，再按折后单价重算</summary>
        public void NTotalChange(IHashObject row)
        {
            PriceFromTotal(row, "ntotal", "curmdiscountprice", CurmDiscountPriceChange);
        }

        /// <summary>原币价税合计改变(ntaxtotal)：含税单价为价税合计÷计量单位数量，再按含税单价重算</summary>
        public void NTaxTotalChange(IHashObject row)
        {
            PriceFromTotal(row, "ntaxtotal", "curmtaxprice", CurmTaxPriceChange);
        }

        /// <summary>原币税额改变(ntaxmoney)：本币税额为其×汇率</summary>
        public void NTaxMoneyChange(IHashObject row)
        {
            decimal? ntaxmoney = row.GetValue<decimal?>("ntaxmoney", null);
            row["taxmoney"] = ntaxmoney == null ? null : (decimal?)(ntaxmoney * ExchangeRate).ToTotal();
        }

        /// <summary>金额÷计量单位数量得单价(数量为空或0、金额为空时不变)，再按单价重算</summary>
        private static void PriceFromTotal(IHashObject row, string totalField, string priceField, Action<IHashObject> priceChange)
        {
            decimal? mqty = row.GetValue<decimal?>("mqty", null);
            decimal? total = row.GetValue<decimal?>(totalField, null);
            if (mqty == null || mqty == 0 || total == null) return;
            row[priceField] = total / mqty;
            priceChange(row);
        }

        /// <summary>
        /// 高级价格方案：按价格表为一行商品取价(SeniorPrice 的方案)；priceData 为取价依据(会员折扣价或行本身)。
        /// 方案不适用或没有价格时返回false，行不变。
        /// </summary>
        public bool SeniorPricePlane(IHashObject rowData, IHashObject priceData)
        {
            return new SeniorPrice(this).RunPlan<object>(rowData, priceData);
        }

        /// <summary>
        /// 录入的基本数量写入一行：重算辅助计量数量、金额与副单位，写回单据当前表格中该行(行号 __rowIndex)。
        /// </summary>
        public void UpBillData(IHashObject row, decimal? qty)
        {
            if (row == null) return;
            row["qty"] = qty;
            _calcMQty(row);
            NewQtyChange(row);
            SetAssistantUnit(row);
            DataGrid grid = pack == null ? null : (pack.CurrentGrid ?? pack.Grid);
            if (grid != null && row.ContainsKey("__rowIndex"))
                grid.ModifyRowData(row.GetValue<int>("__rowIndex"), row, true);
        }

        private bool ToLocal(IHashObject row, string curmField, string field)
        {
            decimal? value = row.GetValue<decimal?>(curmField, null);
            if (value == null)
                return false;
            row[field] = Math.roundTo(value * ExchangeRate, DigitConfig.GetRountDigit(DigitType.Price));
            return true;
        }

        /// <summary>
        /// 辅助计量单价改变(msaleprice，单位munit，1munit=munitrate个基本单位，MQtyChange 的单价版)：
        /// 基本单位单价为其÷比率(比率为0时按1)，再按单价重算。例如每箱24、比率12：单价为2。
        /// </summary>
        public void MPriceChange(IHashObject row)
        {
            decimal? mprice = row.GetValue<decimal?>("msaleprice", null);
            if (mprice == null)
                return;
            decimal rate = row.GetValue<decimal>("munitrate", 1);
            row["price"] = Math.roundTo(rate == 0 || rate == 1 ? mprice : mprice / rate, DigitConfig.GetRountDigit(DigitType.Price));
            PriceChange(row);
        }
    }
}
