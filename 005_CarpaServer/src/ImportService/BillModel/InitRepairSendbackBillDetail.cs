/*
 * Validates one detail row of an initial repair send-back bill and reports the first failed check
 * as a ResultData with returnid -2 and rowid DetailCount. Checks run in order: product and unit,
 * quantity sign and rounding, unit conversion, serial-number rules, then repair fee rounding.
 * Passing all of them gives returnid 0.
 */
using System;
using System.Web;
using System.Transactions;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;
using Galbenia.Web;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;
using CarpaServer.ImportService.BillBll;



namespace CarpaServer.ImportService.BillModel
{
    public class InitRepairSendbackBillDetail:BaseBillDetail
    {

        //明细验证
        public ResultData Process(DbHelper dbHelper, ConfigInfo configInfo, int DetailCount)
        {
            string TempMessage = null;

            // Product and non-main-unit checks come first, and any message they return ends
            // validation.
            TempMessage = BasicProcess(eBasicProcess.Product |
                         eBasicProcess.ProductUnitNonMUnit
                         , dbHelper, configInfo);

            if (!string.IsNullOrEmpty(TempMessage))
                return new ResultData { rowid = DetailCount, returnid = -2, errmsg = TempMessage };

            // Zero and negative quantities fail.
            if (Qty <= 0) return new ResultData { rowid = DetailCount, returnid = -2, errmsg = "返回数量必须大于0！" };

            var RoundQty = NumericalProcessAction.qtyRound(Qty);

            // A quantity that qtyRound would change is rejected rather than rounded.
            if (!this.Qty.Equals(RoundQty)) return new ResultData { rowid = DetailCount, returnid = -2, errmsg = "返回数量小数位数不能大于四位！" };

            //辅数量处理
            TempMessage = NumericalProcessAction.FloatUnitProcess(ProductId, NUnitId, Qty, ref NQty, ref UnitRate);
            // FloatUnitProcess writes NQty and UnitRate back onto this detail through ref.
            if (!string.IsNullOrEmpty(TempMessage))
                return new ResultData { rowid = DetailCount, returnid = -2, errmsg = TempMessage };

            //=============序列号控制验证==============
            TempMessage = NumericalProcessAction.ProductWithSerialNumberQtyCheck(Qty, ifSerialNumberControl);
            if (!string.IsNullOrEmpty(TempMessage))
                return new ResultData { rowid = DetailCount, returnid = -2, errmsg = TempMessage };

            var RoundTotal = NumericalProcessAction.totalRound(Total);

            // Total must already equal its totalRound value; it is never rounded here.
            if (!this.Total.Equals(RoundTotal)) return new ResultData { rowid = DetailCount, returnid = -2, errmsg = "维修费小数位数不能大于两位！" };

            return new ResultData { rowid = DetailCount, returnid = 0, errmsg = "验证通过！" };
        }


    }

}
