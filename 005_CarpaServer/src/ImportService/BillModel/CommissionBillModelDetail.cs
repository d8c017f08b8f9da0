/*
 * Validates one detail row of a commission bill import, in a fixed order of steps. PreProcess runs
 * first. BasicProcess then checks the product, including whether it is stopped, using the buy or
 * sale unit. NumericalProcess checks quantities and prices. PostProcess runs last. The first
 * failing step ends validation and returns a ResultData with returnid -2 and that step's message.
 * Passing every step returns returnid 0.
 */
using System;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;
using CarpaServer.ImportService.BillProcessActions;

namespace CarpaServer.ImportService.BillModel
{
    /// <summary>
    /// 委托单据明细类
    /// </summary>
    public class CommissionBillModelDetail : BaseBillDetail
    {
        /// <summary>
        /// Stock id written to the KTypeID detail column; InitCommissionBillModel.SaveDetails
        /// overwrites it for some bill types before writing.
        /// </summary>
        public string KtypeId = string.Empty;
        public string CommentX = string.Empty;
        public int OrderId = -1;
        public int IsUnitTwo = 0;
        public string OldId = "0";
        public int OldBillNumberId = 0;
        public decimal InputCostPrice = 0;
        public DateTime ProduceDate = DateTime.MinValue;
        public DateTime ValidDate = DateTime.MinValue;
        public string GoodsBtypeId = string.Empty;
        /// <summary>
        /// Starts at -1 and is written as the GoodsCostPrice detail column.
        /// </summary>
        public decimal GoodsCostPrice = -1;
        public int HandZeroCost = 0;


        /// <summary>
        /// The caller passes the unit type (sale unit for bill type 145, buy unit otherwise) and
        /// the bill's currency settings. The row id it passes is echoed back in every result.
        /// </summary>
        public ResultData Process(bool isStandardMoney, decimal currencyRate, CalcType calcType, MUnitType type, DbHelper dbHelper, ConfigInfo configInfo, int detailRowID)
        {
            string valueOrErrmsg = null;

            //前期处理
            valueOrErrmsg = PreProcess();
            if (!string.IsNullOrEmpty(valueOrErrmsg))
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = valueOrErrmsg };

            //数据准备、货物系统信息验证
            valueOrErrmsg = this.BasicProcess(eBasicProcess.ProductWtihStopByCheck
                | (type == MUnitType.BuyUnit ? eBasicProcess.ProductUnitBuy : eBasicProcess.ProductUnitSale)
                , dbHelper
                , configInfo);
            if (!string.IsNullOrEmpty(valueOrErrmsg))
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = valueOrErrmsg };



            //入库数量，单价，规格数量处理
            valueOrErrmsg = NumericalProcess(
                isStandardMoney
                , calcType
                , currencyRate
                , type
                , configInfo.FormatOfDiscountAndTax);
            if (!string.IsNullOrEmpty(valueOrErrmsg))
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = valueOrErrmsg };




            // PostProcess runs only once every check has passed.
            PostProcess();
            return new ResultData { rowid = detailRowID, returnid = 0, errmsg = "验证通过!" };
        }
    }
}
