/*
 * Holds one opening fixed-asset line and validates it. The original-currency amount is checked and
 * converted into Total, then the account's code and name are resolved to AtypeId for the branch.
 * The first failing check returns returnid -2 with its message.
 */
using Galbenia.Web.Script;

using CarpaServer.ImportService.BillProcessActions;

namespace CarpaServer.ImportService.BillModel
{
    //固定资产期初录入单据明细
    public class InitFixedBuyBillDetail
    {
        public string AtypeUserCode = "";
        public string AtypeId = "";
        public string AtypeUserFullname = "";
        /// <summary>
        /// Original-currency amount; the bill sums these into NTotalMoney.
        /// </summary>
        public decimal NTotal = 0m;
        /// <summary>
        /// Filled by Process, then overwritten by the bill's own conversion.
        /// </summary>
        public decimal Total = 0m;
        public string DetailComment = "";
        /// <summary>
        /// 处理明细数据
        /// </summary>
        /// <param name="stypeid">分支机构Id</param>
        /// <param name="calcType">运算类型</param>
        /// <param name="currencyRate">汇率</param>
        /// <param name="dbHelper"></param>
        /// <param name="configInfo"></param>
        /// <param name="detailRowID">明细记录行号</param>
        /// <returns>数据验证及处理的结果</returns>
        public ResultData Process(string stypeid, CalcType calcType, decimal currencyRate, DbHelper dbHelper, ConfigInfo configInfo, int detailRowID)
        {
            string result = null;
            //原币
            result = NumericalProcessAction.ProcessNTotal(NTotal, out Total, calcType, currencyRate);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = detailRowID, returnid = -2, errmsg = result };

            // Resolves the account as a fixed-asset item, checking its existence, its branch and
            // the user's rights to it.
            result = AcItemsProcessAtion.Process(AtypeUserFullname, stypeid, AtypeUserCode, out AtypeId, dbHelper, configInfo, AcItemType.ZCItem);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = detailRowID, returnid = -2, errmsg = result };

            return new ResultData() { rowid = detailRowID, returnid = 0, errmsg = "验证通过!" };
        }

    }
}
