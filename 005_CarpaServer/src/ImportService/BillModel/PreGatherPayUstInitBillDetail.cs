/*
 * Detail line of a pre-receipt or pre-payment import bill, holding an account item name and an
 * original-currency amount. Process resolves the item name through AcItemsProcessAtion, stores the
 * id in Nid, and then checks the amount. Calc turns NTotal into Total with the currency rate and
 * rounds the result.
 */
using CarpaServer.ImportService.BillProcessActions;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.ImportService.BillModel
{
    public class PreGatherPayUstInitBillDetail : BaseBillDetail
    {
        public string AcItemName = string.Empty;
        public string UserCode = string.Empty;
        public string Nid = string.Empty;
        public string CommentX = string.Empty;
        public int VipCardId = -1;
        public decimal NTotal = new decimal(0);

        public ResultData Process(string stypeId, int detailRowID, DbHelper dbHelper, ConfigInfo configInfo)
        {
            string msg = null;
            msg = string.Empty;
            msg = AcItemsProcessAtion.Process(this.AcItemName, stypeId, this.UserCode, out this.Nid, dbHelper,configInfo,AcItemType.ZHItem);
            if (!string.IsNullOrEmpty(msg))
                return new ResultData() { rowid = detailRowID, returnid = -2, errmsg = msg };
            msg = CheckData();
            if (!string.IsNullOrEmpty(msg))
                return new ResultData() { rowid = detailRowID, returnid = -2, errmsg = msg };
            return new ResultData() { rowid = detailRowID, returnid = 0, errmsg = "验证通过!" };
        }

        /// <summary>
        /// 换算本位币
        /// </summary>
        /// <param name="type"></param>
        /// <param name="currencyRate"></param>
        public void Calc(CalcType type,decimal currencyRate)
        {
            // OC_Division divides by the rate; any other type multiplies. For NTotal 100 and rate
            // 4 this gives 25 or 400 before rounding. Division by a zero rate throws
            // DivideByZeroException.
            if (type == CalcType.OC_Division)
                this.Total = this.NTotal / currencyRate;
            else
                this.Total = this.NTotal * currencyRate;
            this.Total = NumericalProcessAction.totalRound(this.Total);
        }

        private string CheckData()
        {
            // Checks stop at the first failure: first a zero or negative amount, then too many
            // decimal places, then a value outside the allowed size.
            if (this.NTotal <= new decimal(0))
                return "原币金额没有填或小于等于零！";
            if (!NumericalProcessAction.CheckDecimalFractionLenByType(this.NTotal, NumericalProcessAction.NumberType.Total))
                return "原币金额小数位数大于2位!";
            if (!NumericalProcessAction.CheckDecimalSizeByType(this.NTotal, NumericalProcessAction.NumberType.Total))
                return "原币金额大小超出系统允许最大范围!";
            return string.Empty;
        }
    }
}
