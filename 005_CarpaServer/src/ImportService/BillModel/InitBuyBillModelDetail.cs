/*
 * Validates one detail row of an initial buy bill import, in a fixed order of steps. It copies the
 * header's stock first. It then checks the product against the buy unit, resolves the cargo
 * location in that stock, and checks the produce and valid dates against the configuration.
 * Quantities and prices are processed last. The first failing step ends validation and returns a
 * result with returnid -2; passing every step runs PostProcess and returns returnid 0.
 */
using System;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;
using CarpaServer.Vch.NewVch.Models;

namespace CarpaServer.ImportService.BillModel
{
    public class InitBuyBillModelDetail : BaseBillDetail
    {
        public string CommentX = string.Empty;
        public int OrderId = -1;
        public int IsUnitTwo = 0;
        public string Serial = string.Empty;
        public decimal InputCostPrice = 0;
        /// <summary>
        /// DateTime.MinValue means the date was not supplied; both the date check and SaveDetails
        /// rely on this.
        /// </summary>
        public DateTime ProduceDate = DateTime.MinValue;
        public DateTime ValidDate = DateTime.MinValue;
        public string GoodsBtypeId = string.Empty;
        public decimal GoodsNumberPrice = 0;
        public int HandZeroCost = 0;
        public string EntryCode = string.Empty;


        public ResultData Process(InitBuyBillModel BillIndex, DbHelper dbHelper, ConfigInfo configInfo, int detailRowID)
        {
            // The stock is copied from the header before any check, because the cargo lookup below
            // and the KTypeID column both use this StockID.
            this.StockID = BillIndex.StockID;

            string valueOrErrmsg = null;

            //数据准备、货物系统信息验证
            valueOrErrmsg = this.BasicProcess(
                eBasicProcess.ProductWtihStopByCheck
                | eBasicProcess.ProductUnitBuy
                , dbHelper
                , configInfo);
            if (!string.IsNullOrEmpty(valueOrErrmsg))
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = valueOrErrmsg };

            //获取货位信息
            valueOrErrmsg = BillStockProcessAction.ProcessCargoInfo(this.StockID, this.CargoName, true, out this.CargoId, dbHelper, configInfo);
            if (!string.IsNullOrEmpty(valueOrErrmsg))
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = valueOrErrmsg };

            //生产日期，有效日期验证
            valueOrErrmsg = ProcessProduceValidDate(dbHelper, ProduceDate, ValidDate, configInfo);
            if (!string.IsNullOrEmpty(valueOrErrmsg))
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = valueOrErrmsg };

            //入库数量，单价，规格数量处理
            valueOrErrmsg = NumericalProcess(
                BillIndex.IsStandardMoney
                , BillIndex.calcType
                , BillIndex.CurrencyRate
                , MUnitType.BuyUnit
                , configInfo.FormatOfDiscountAndTax);
            if (!string.IsNullOrEmpty(valueOrErrmsg))
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = valueOrErrmsg };



            PostProcess();
            return new ResultData { rowid = detailRowID, returnid = 0, errmsg = "验证通过!" };
        }

        /// <summary>
        /// If the configuration uses produce dates, a supplied date must not be earlier than
        /// DefaultNumberValue.MiniDateTime. If it does not, any supplied date is rejected. Valid
        /// dates follow the same rule with their own flag. Unsupplied dates (MinValue) always pass.
        /// </summary>
        private string ProcessProduceValidDate(DbHelper dbHelper, DateTime pd, DateTime vd, ConfigInfo ci)
        {
            if (ci.ifuseproducedate)
            {
                if (pd != DateTime.MinValue && pd.CompareTo(DefaultNumberValue.MiniDateTime) < 0)
                    return "生产日期不能小于1900-01-01";
            }
            else if (pd != DateTime.MinValue)
                return "物流单据商品未采用生产日期不能填写生产日期";
            if (ci.ifusevaliddate)
            {
                if (vd != DateTime.MinValue && vd.CompareTo(DefaultNumberValue.MiniDateTime) < 0)
                    return "效期至不能小于1900-01-01";
            }
            else if (vd != DateTime.MinValue)
                return "物流单据商品未采用效期至不能填写效期至";
            // Null means both dates passed.
            return null;
        }

    }
}
