/*
 * Holds one imported bill detail line: product, stock, cargo, batch and unit references as names,
 * codes and resolved IDs, plus quantities, prices and amounts in both the original and the local
 * currency. The protected steps depend on running in order. BasicProcess fills ProductId, the unit
 * IDs and rates, and the serial-number flag from database lookups. NumericalProcess reads those
 * values to derive every quantity, price and total from the original-currency auxiliary price and
 * quantity. PostProcess rounds the results. Each step returns null on success or a message on the
 * first failure, and all of them write straight into the public fields, which are the only state
 * the steps share.
 */
using System;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;
using CarpaServer.ImportService;
using CarpaServer.Vch.NewVch.Models;

namespace CarpaServer.ImportService.BillModel
{
    [Serializable]
    public class BaseBillDetail
    {
        /// <summary>
        /// Set as an out value by the product lookup in BasicProcess and read by NumericalProcess
        /// for the serial-number quantity check; it stays false when no product flag is processed.
        /// </summary>
        public bool ifSerialNumberControl = false;            //序列号控制

        #region 基础档案：商品、单位、货位、仓库、批次
        public string ProductName = string.Empty;             //商品名称
        public string ProductUserCode = string.Empty;         //商品编码
        /// <summary>
        /// Filled by the product lookup. Every unit lookup in BasicProcess and FloatUnitProcess in
        /// NumericalProcess key on it, so it is empty until a product flag has been processed.
        /// </summary>
        public string ProductId = string.Empty;               //商品内码

        public string DetailStockName = string.Empty;           //明细仓库名称
        public string StockID = string.Empty;                 //仓库ID

        public string CargoName = string.Empty;                 //货位名称
        public int CargoId = 0;                               //货位Id
        public string GoodsNumber = string.Empty;               //商品编码
        public string FreeItemValueFullName = string.Empty;   //批次名称
        /// <summary>
        /// Batch ID and its combined flag are outputs of the product lookup, not inputs;
        /// InitRepairSendbackBill.SaveDetails writes them as itemid and iscombined.
        /// </summary>
        public int FreeItemValueID = 0;                       //批次
        public bool FreeItemIsCombined = false;               //批次组合与否

        public string UnitIdName = string.Empty;              //单位名称（基本单位）
        public string UnitUserCode = string.Empty;            //单位编码（基本单位）
        public int UnitId = 0;                              //基本单位ID

        public string NUnitName = string.Empty;               //数量单位名称
        public string NUnitUserCode = string.Empty;           //数量单位编码
        public int NUnitId = 0;                             //数量单位(非标运算的单位，用于计算的单位,UnitId2)

        /// <summary>
        /// Starts at 1 and is replaced by the unit lookups in BasicProcess, then passed by
        /// reference to FloatUnitProcess, which may change it again.
        /// </summary>
        public decimal UnitRate = 1M;                         //数量单位比率(值不区分igUnitBase和igUnitNot)
        public string NUnitMsg = string.Empty;

        //null表示该单位在系统中不存在，CRASH表示该单位与其他单位组合时会导致计数冲突
        public string MUnitName = string.Empty;               //辅助单位名称
        public string MUnitUserCode = string.Empty;           //辅助单位编码
        public int MUnitId = 0;                               //辅助单位
        /// <summary>
        /// Starts at 1. The sale, buy and stock unit lookups replace it, ExistsCheck may revise it
        /// by reference, and NumericalProcess uses it to relate MQty to the base quantity Qty.
        /// </summary>
        public decimal MUnitRate = 1;                         //辅助单位比率
        public string MUnitMsg = string.Empty;                 //辅助单位提示信息
        #endregion

        #region 数量、价格值、金额


        /// <summary>
        /// Discount, Tax, NQty, MQty, MPrice, NInvoiceMoney and CompleteQty start at
        /// DefaultNumberValue.PI instead of 0. Discount, Tax, NQty, NInvoiceMoney and CompleteQty
        /// go by reference into NumericalProcessAction helpers, which may keep or replace that
        /// starting value.
        /// </summary>
        public decimal Discount = DefaultNumberValue.PI;                                           //折扣
        public decimal Tax = DefaultNumberValue.PI;                                                //税率
        public decimal taxFloat = 0;                                                    //税值

        public decimal NQty = DefaultNumberValue.PI;                                               //数量
        /// <summary>
        /// Not read as input: the CalculationSomeThing calls in NumericalProcess write it, and the
        /// later steps use it as the quantity in the base unit.
        /// </summary>
        public decimal Qty = 0;                                          //基本单位数量
        /// <summary>
        /// Imported auxiliary-unit quantity. NumericalProcess uses it for the first calculations
        /// and then overwrites it with AssistantUnit(MUnitRate, Qty).
        /// </summary>
        public decimal MQty = DefaultNumberValue.PI;                                                //辅助单位数量

        public decimal OriginalCurrencyPrice = 0;                       //(原币)单价
        public decimal OriginalCurrencyDiscountPrice = 0;               //(原币)折扣单价
        public decimal OriginalCurrencyTaxPrice = 0;                    //(原币)含税单价

        /// <summary>
        /// The input price from which NumericalProcess derives all other original-currency prices
        /// and totals.
        /// </summary>
        public decimal OriginalCurrencyMPrice = 0;                      //原币辅助单位价格
        public decimal OriginalCurrencyMDiscountPrice = 0;              //原币辅助单位折扣价格
        public decimal OriginalCurrencyMTaxPrice = 0;                   //原币辅助单位含税价格

        public decimal OriginalCurrencyTotal = 0;                       //原币金额
        public decimal OriginalCurrencyDiscountTotal = 0;               //原币折扣金额
        public decimal OriginalCurrencyTaxTotal = 0;                    //原币价税合计
        public decimal OriginalCurrencyTaxMoney = 0;                    //原币 折扣金额*税率

        public decimal Price = 0;                                       //本位币 单价
        public decimal DiscountPrice = 0;                               //本位币 折扣单价
        public decimal TaxPrice = 0;                                    //本位币 含税单价

        /// <summary>
        /// NumericalProcess replaces it with a copy of OriginalCurrencyMPrice for the standard
        /// currency or with the converted price. For a calcType other than the two conversion
        /// kinds, it keeps its previous value.
        /// </summary>
        public decimal MPrice = DefaultNumberValue.PI;                                              //本位币 辅助单位单价，使用者设定的价格
        public decimal MDiscountPrice = 0;                              //本位币 辅助单位折扣价格
        public decimal MTaxPrice = 0;                                   //本位币 辅助单位含税价格

        public decimal Total = 0;                                       //本位币 金额
        public decimal DiscountTotal = 0;                               //本位币 折扣价
        public decimal TaxMoney = 0;                                    //本位币 折扣金额*税率
        public decimal TaxTotal = 0;                                    //本位币 价税合计

        /// <summary>
        /// 发票主数量
        /// </summary>
        public decimal InvoiceQty = 0;
        /// <summary>
        /// 发票金额
        /// </summary>
        public decimal InvoiceMoney = 0;
        /// <summary>
        /// 发票凑成金额
        /// </summary>
        public decimal NInvoiceMoney = DefaultNumberValue.PI;
        /// <summary>
        /// 完成数量
        /// </summary>
        public decimal CompleteQty = DefaultNumberValue.PI;
        /// <summary>
        /// 备注
        /// </summary>
        public string Base = string.Empty;

        #endregion

        #region 各种方法


        /// <summary>
        /// 基本档案验证
        /// </summary>
        /// <param name="value">基本档案验证标记</param>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        protected string BasicProcess(eBasicProcess value, DbHelper dbHelper, ConfigInfo configInfo)
        {
            // Each flag set in value runs one lookup, in the fixed order below. The first
            // non-empty message is returned at once and the later lookups are skipped. Results
            // arrive through out and ref parameters written straight into this line's fields.
            string msg = null;

            if ((value & eBasicProcess.Product) == eBasicProcess.Product)
            {
                // Resolves product, batch and serial-number control from the code, name, goods
                // number and batch name. The final argument, false here and true in the next
                // block, is the only difference between the two product flags, so setting both
                // runs the lookup twice.
                msg = BillProductProcessAction.Process(ProductUserCode, ProductName, GoodsNumber, FreeItemValueFullName, out ProductId, out FreeItemValueID, out FreeItemIsCombined
                    , out ifSerialNumberControl, dbHelper, configInfo, false);
                if (!string.IsNullOrEmpty(msg))
                    return msg;
            }

            if ((value & eBasicProcess.ProductWtihStopByCheck) == eBasicProcess.ProductWtihStopByCheck)
            {
                msg = BillProductProcessAction.Process(ProductUserCode, ProductName, GoodsNumber, FreeItemValueFullName, out ProductId, out FreeItemValueID, out FreeItemIsCombined
                    , out ifSerialNumberControl, dbHelper, configInfo, true);
                if (!string.IsNullOrEmpty(msg))
                    return msg;
            }


            // Fills only NUnitId, UnitRate and UnitId and leaves the auxiliary unit fields
            // unchanged. Like every unit step, it needs ProductId already resolved in this call or
            // an earlier one.
            if ((value & eBasicProcess.ProductUnitNonMUnit) == eBasicProcess.ProductUnitNonMUnit)
            {
                msg = UnitProcessAction.AchieveProductUnitInfoFloatBaseOnly(ProductId, out NUnitId, out UnitRate, out UnitId, dbHelper, configInfo);
                if (!string.IsNullOrEmpty(msg))
                    return msg;
            }

            // Sale, buy and stock each overwrite the same unit fields, so when several are set the
            // one checked last wins; for example, Sale | Stock leaves the stock unit values.
            if ((value & eBasicProcess.ProductUnitSale) == eBasicProcess.ProductUnitSale)
            {
                msg = UnitProcessAction.AchieveProductUnitInfo(ProductId, MUnitType.SaleUnit, out NUnitId, out UnitRate, out MUnitId, out MUnitRate, out UnitId, dbHelper, configInfo);
                if (!string.IsNullOrEmpty(msg))
                    return msg;

                // Checks the imported auxiliary unit name against the product's units of this kind
                // and may replace, by reference, the MUnitId and MUnitRate just fetched.
                msg = UnitProcessAction.ExistsCheck(MUnitName, ProductId, NUnitId, MUnitType.SaleUnit, ref MUnitId, ref MUnitRate, dbHelper, configInfo);
                if (!string.IsNullOrEmpty(msg))
                    return msg;
            }

            if ((value & eBasicProcess.ProductUnitBuy) == eBasicProcess.ProductUnitBuy)
            {
                msg = UnitProcessAction.AchieveProductUnitInfo(ProductId, MUnitType.BuyUnit, out NUnitId, out UnitRate, out MUnitId, out MUnitRate, out UnitId, dbHelper, configInfo);
                if (!string.IsNullOrEmpty(msg))
                    return msg;

                msg = UnitProcessAction.ExistsCheck(MUnitName, ProductId, NUnitId, MUnitType.BuyUnit, ref MUnitId, ref MUnitRate, dbHelper, configInfo);
                if (!string.IsNullOrEmpty(msg))
                    return msg;
            }

            if ((value & eBasicProcess.ProductUnitStock) == eBasicProcess.ProductUnitStock)
            {
                msg = UnitProcessAction.AchieveProductUnitInfo(ProductId, MUnitType.StockUnit, out NUnitId, out UnitRate, out MUnitId, out MUnitRate, out UnitId, dbHelper, configInfo);
                if (!string.IsNullOrEmpty(msg))
                    return msg;

                msg = UnitProcessAction.ExistsCheck(MUnitName, ProductId, NUnitId, MUnitType.StockUnit, ref MUnitId, ref MUnitRate, dbHelper, configInfo);
                if (!string.IsNullOrEmpty(msg))
                    return msg;
            }

            // Reached when every requested lookup succeeded, and also for None, where no lookup
            // runs.
            return null;
        }

        /// <summary>
        /// No checks: it always returns null.
        /// </summary>
        protected string PreProcess()
        {
            return null;
        }

        /// <summary>
        /// 单据明细中关于 数量和金额的值的整合
        /// </summary>
        /// <param name="isStandardMoney">是否本位币</param>
        /// <param name="calcType"></param>
        /// <param name="currencyRate"></param>
        /// <param name="mUnitType"></param>
        /// <param name="discountTaxFormat"></param>
        /// <returns></returns>
        protected string NumericalProcess(bool isStandardMoney, CalcType calcType, decimal currencyRate, MUnitType mUnitType, DiscountTaxFormat discountTaxFormat)
        {
            // The steps run in a fixed order because each reads fields the previous one wrote. A
            // failure message stops the chain and leaves the fields computed so far as they are.
            string msg = null;

            // Adjusts Tax and Discount in place for the given unit type and discount/tax format,
            // and derives taxFloat, which both CalculationSomeThing calls use.
            msg = NumericalProcessAction.NumericalProcess(ref this.Tax, ref this.Discount, this.OriginalCurrencyMPrice, this.MQty, mUnitType, discountTaxFormat, out this.taxFloat);
            if (!string.IsNullOrEmpty(msg))
                return msg;

            // From the original-currency auxiliary price, MQty, Discount, taxFloat and MUnitRate,
            // derives every original-currency price and total and the base quantity Qty.
            msg = NumericalProcessAction.CalculationSomeThing(this.OriginalCurrencyMPrice, this.MQty, this.Discount, this.taxFloat, this.MUnitRate, out this.OriginalCurrencyMDiscountPrice,
                out this.OriginalCurrencyMTaxPrice, out this.Qty, out this.OriginalCurrencyPrice, out this.OriginalCurrencyDiscountPrice, out this.OriginalCurrencyTaxPrice,
                out this.OriginalCurrencyTotal, out this.OriginalCurrencyDiscountTotal, out this.OriginalCurrencyTaxMoney, out this.OriginalCurrencyTaxTotal);
            if (!string.IsNullOrEmpty(msg))
                return msg;

            // Updates NQty and UnitRate by reference for the product's NUnitId, using the Qty just
            // computed.
            msg = NumericalProcessAction.FloatUnitProcess(this.ProductId, this.NUnitId, this.Qty, ref this.NQty, ref this.UnitRate);
            if (!string.IsNullOrEmpty(msg))
                return msg;

            // Recomputes the auxiliary quantity from the final base quantity, so MQty now follows
            // Qty rather than the imported value.
            this.MQty = NumericalProcessAction.AssistantUnit(this.MUnitRate, this.Qty);


            #region 计算价格
            // For the standard currency, the local values equal the original ones and are copied.
            // Otherwise, the auxiliary price is converted and every local value is recomputed with
            // the same discount and tax.
            if (isStandardMoney)//是否本位币
            {
                ProcessWhenOriginalCurrencyIsStandardMoney();
            }
            else
            {
                // Example: OriginalCurrencyMPrice 70 and currencyRate 7 give MPrice 10 with
                // OC_Division and 490 with OC_Multiplication.
                switch (calcType)
                {
                    case CalcType.OC_Division: this.MPrice = this.OriginalCurrencyMPrice / currencyRate; break;//除
                    case CalcType.OC_Multiplication: this.MPrice = this.OriginalCurrencyMPrice * currencyRate; break;//乘
                }
                // Repeats the original-currency derivation on the converted MPrice and also writes
                // Qty again.
                msg = NumericalProcessAction.CalculationSomeThing(this.MPrice, this.MQty, this.Discount, this.taxFloat, this.MUnitRate, out this.MDiscountPrice, out this.MTaxPrice, out this.Qty, out this.Price, out this.DiscountPrice, out this.TaxPrice, out this.Total, out this.DiscountTotal, out this.TaxMoney, out this.TaxTotal);
            }
            #endregion

            // Runs after the prices so that it sees the final Qty, together with the serial-number
            // flag from the product lookup.
            msg = NumericalProcessAction.ProductWithSerialNumberQtyCheck(this.Qty, this.ifSerialNumberControl);
            if (!string.IsNullOrEmpty(msg))
                return msg;

            // Fills InvoiceMoney from InvoiceQty and the original-currency tax price, using the
            // same currency settings; NInvoiceMoney goes in by reference.
            msg = NumericalProcessAction.InvoiceMoneyCalc(this.InvoiceQty, this.OriginalCurrencyTaxPrice, ref this.NInvoiceMoney, out this.InvoiceMoney, isStandardMoney, calcType, currencyRate);
            if (!string.IsNullOrEmpty(msg))
                return msg;


            // Checks or adjusts CompleteQty by reference against the final base quantity.
            msg = NumericalProcessAction.CompleteQtyDetailProcess(ref this.CompleteQty, this.Qty);
            if (!string.IsNullOrEmpty(msg))
                return msg;

            return null;
        }

        /// <summary>
        /// Only rounds, so run it after NumericalProcess; rounding the values first and computing
        /// afterwards would store unrounded results.
        /// </summary>
        protected void PostProcess()
        {
            FormatNumberProcess();
        }

        /// <summary>
        /// Copies each of the ten original-currency prices and totals to its local-currency
        /// counterpart one for one; quantities are left alone.
        /// </summary>
        public void ProcessWhenOriginalCurrencyIsStandardMoney()
        {
            this.MPrice = this.OriginalCurrencyMPrice;
            this.MDiscountPrice = this.OriginalCurrencyMDiscountPrice;
            this.MTaxPrice = this.OriginalCurrencyMTaxPrice;

            this.Price = this.OriginalCurrencyPrice;
            this.DiscountPrice = this.OriginalCurrencyDiscountPrice;
            this.TaxPrice = this.OriginalCurrencyTaxPrice;

            this.Total = this.OriginalCurrencyTotal;
            this.DiscountTotal = this.OriginalCurrencyDiscountTotal;
            this.TaxMoney = this.OriginalCurrencyTaxMoney;
            this.TaxTotal = this.OriginalCurrencyTaxTotal;
        }

        /// <summary>
        /// 格式化所有数字
        /// </summary>
        public void FormatNumberProcess()
        {
            // Prices go through priceRound, totals and invoice amounts through totalRound, and
            // quantities through qtyRound. Each field is overwritten in place.
            this.OriginalCurrencyMPrice = NumericalProcessAction.priceRound(this.OriginalCurrencyMPrice);
            this.MDiscountPrice = NumericalProcessAction.priceRound(this.MDiscountPrice);
            this.OriginalCurrencyMDiscountPrice = NumericalProcessAction.priceRound(this.OriginalCurrencyMDiscountPrice);

            this.MTaxPrice = NumericalProcessAction.priceRound(this.MTaxPrice);
            this.OriginalCurrencyMTaxPrice = NumericalProcessAction.priceRound(this.OriginalCurrencyMTaxPrice);

            this.Price = NumericalProcessAction.priceRound(this.Price);
            this.OriginalCurrencyPrice = NumericalProcessAction.priceRound(this.OriginalCurrencyPrice);

            this.MDiscountPrice = NumericalProcessAction.priceRound(this.MDiscountPrice);
            this.OriginalCurrencyDiscountPrice = NumericalProcessAction.priceRound(this.OriginalCurrencyDiscountPrice);

            this.MTaxPrice = NumericalProcessAction.priceRound(this.MTaxPrice);
            this.OriginalCurrencyTaxPrice = NumericalProcessAction.priceRound(this.OriginalCurrencyTaxPrice);

            this.Total = NumericalProcessAction.totalRound(this.Total);
            this.OriginalCurrencyTotal = NumericalProcessAction.totalRound(this.OriginalCurrencyTotal);

            this.DiscountTotal = NumericalProcessAction.totalRound(this.DiscountTotal);
            this.OriginalCurrencyDiscountTotal = NumericalProcessAction.totalRound(this.OriginalCurrencyDiscountTotal);

            this.TaxMoney = NumericalProcessAction.totalRound(this.TaxMoney);
            this.OriginalCurrencyTaxMoney = NumericalProcessAction.totalRound(this.OriginalCurrencyTaxMoney);

            this.TaxTotal = NumericalProcessAction.totalRound(this.TaxTotal);
            this.OriginalCurrencyTaxTotal = NumericalProcessAction.totalRound(this.OriginalCurrencyTaxTotal);

            this.Qty = NumericalProcessAction.qtyRound(this.Qty);
            this.NQty = NumericalProcessAction.qtyRound(this.NQty);

            this.InvoiceQty = NumericalProcessAction.qtyRound(this.InvoiceQty);
            this.NInvoiceMoney = NumericalProcessAction.totalRound(this.NInvoiceMoney);
            this.InvoiceMoney = NumericalProcessAction.totalRound(this.InvoiceMoney);

            this.CompleteQty = NumericalProcessAction.qtyRound(this.CompleteQty);
        }
        #endregion

        #region 枚举

        /// <summary>
        /// Values are combined with | to choose which lookups BasicProcess runs; None runs none.
        /// </summary>
        [Flags]
        public enum eBasicProcess
        {
            None = 0x00,

            Product = 0x01,

            ProductWtihStopByCheck = 0x02,

            ProductUnitNonMUnit = 0x04,

            ProductUnitSale = 0x10,

            ProductUnitBuy = 0x20,

            ProductUnitStock = 0x40,
        }
        #endregion

    }
}
