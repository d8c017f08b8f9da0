/*
 * Holds one detail row of an imported sale bill and checks it against the header it belongs to.
 * Process takes stock, currency and calculation settings from the given InitSaleBillModel. It runs
 * the detail checks in a fixed order and stops at the first failing step, returning one ResultData
 * for the row.
 */
using System;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;
using CarpaServer.ImportService.BillBll;
using CarpaServer.Vch.NewVch.Models;

namespace CarpaServer.ImportService.BillModel
{
    public class InitSaleBillModelDetail : BaseBillDetail
    {
        public string CommentX = string.Empty;        //备注
        public int OrderId = -1;                                    //手工订单号，如果读取订单形成的单据，此ID将不会为-1
        public int IsUnitTwo = 0;                                   //是否日期辅单位（暂时未用）
        public string Serial = string.Empty;                  //流水号
        public decimal InputCostPrice = 0;              //录入原币成本
        public DateTime ProduceDate = DateTime.MinValue;      //生产日期
        public DateTime ValidDate = DateTime.MinValue;        //有效期
        public string GoodsBtypeId = string.Empty;          //商品供应商
        public decimal GoodsNumberPrice = 0;            //无码商品价格
        public int HandZeroCost = 0;                                //０成本标记
        public string EntryCode = string.Empty;               //条码

        /// <summary>
        /// Returns returnid -2 with the first check's message, or returnid 0 after PostProcess.
        /// Unlike the buy-back detail, products are looked up with the Product flag and the sale
        /// unit, and the numbers are worked out in the sale unit.
        /// </summary>
        public ResultData Process(InitSaleBillModel BillIndex, DbHelper dbHelper, ConfigInfo configInfo, int detailRowID)
        {
            // StockID is copied from the header before the checks because the cargo lookup below
            // needs it.
            StockID = BillIndex.StockID;
            string result = null;
            result = PreProcess();
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };
            }
            result = BasicProcess(eBasicProcess.Product | eBasicProcess.ProductUnitSale, dbHelper, configInfo);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };
            }
            // The cargo lookup writes its result into CargoId through the out argument.
            result = BillStockProcessAction.ProcessCargoInfo(StockID, CargoName, true, out CargoId, dbHelper, configInfo);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };
            }
            result = ProcessProduceValidDate(dbHelper, ProduceDate, ValidDate, configInfo);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };
            }
            result = NumericalProcess(BillIndex.IsStandardMoney, BillIndex.calcType, BillIndex.CurrencyRate, MUnitType.SaleUnit, configInfo.FormatOfDiscountAndTax);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };
            }
            PostProcess();
            return new ResultData { rowid = detailRowID, returnid = 0, errmsg = "验证通过!" };
        }

        /// <summary>
        /// DateTime.MinValue means the date was left empty. When a date type is switched on in the
        /// configuration, a filled date earlier than DefaultNumberValue.MiniDateTime fails. When it
        /// is switched off, any filled date fails. The produce date is checked before the valid
        /// date.
        /// </summary>
        private string ProcessProduceValidDate(DbHelper dbHelper,DateTime pd,DateTime vd ,ConfigInfo ci)
        {
            if (ci.ifuseproducedate)
            {
                if (pd != DateTime.MinValue && pd.CompareTo(DefaultNumberValue.MiniDateTime) < 0)
                    return "生产日期不能小于1900-01-01";
 
            }else{
                if (pd != DateTime.MinValue)
                    return "物流单据商品未采用生产日期不能填写生产日期";
            }
            if (ci.ifusevaliddate)
            {
                if (vd != DateTime.MinValue && vd.CompareTo(DefaultNumberValue.MiniDateTime) < 0)
                    return "效期至不能小于1900-01-01";
            }
            else
            {
                if (vd != DateTime.MinValue)
                    return "物流单据商品未采用效期至不能填写效期至";
            }
            return null;
        }
    }
}
