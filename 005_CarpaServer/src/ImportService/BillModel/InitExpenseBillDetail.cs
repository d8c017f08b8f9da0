/*
 * Validates and fills one detail row of an opening expense bill. Process derives Total from
 * NTotal, resolves the account code or name to AtypeId, and reports the outcome for the given row
 * number as a ResultData.
 */
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;

namespace CarpaServer.ImportService.BillModel
{
    /// <summary>
    /// 其他期初费用单的明细对象
    /// </summary>
    public class InitExpenseBillDetail
    {
        public string AtypeUserCode = "";
        public string AtypeId = "";
        public string AtypeUserFullname = "";
        public decimal NTotal = 0;
        public decimal Total = 0;
        public string DetailComment = "";

        /// <summary>
        /// Both steps write into this object through out parameters, so after a passing call Total
        /// and AtypeId are set; returnid -2 marks a failure and 0 a pass.
        /// </summary>
        public ResultData Process(string stypeid, CalcType calcType, decimal currencyRate, DbHelper dbHelper, ConfigInfo configInfo,int detailRowID)
        {
            string errorMsg = null;

            //计算【金额】
            errorMsg = NumericalProcessAction.ProcessNTotal(this.NTotal, out this.Total, calcType, currencyRate);
            // Returns at the first error, so the account lookup does not run when the amount step
            // fails.
            if (!string.IsNullOrEmpty(errorMsg))
                return new ResultData
                {
                    rowid = detailRowID,
                    returnid = -2,
                    errmsg = errorMsg
                };

            //检查对方科目是否存在、是否不为空 
            errorMsg = AcItemsProcessAtion.Process(this.AtypeUserFullname, stypeid, this.AtypeUserCode, out this.AtypeId, dbHelper, configInfo, AcItemType.FYItem);
            if (!string.IsNullOrEmpty(errorMsg))
                return new ResultData
                {
                    rowid = detailRowID,
                    returnid = -2,
                    errmsg = errorMsg
                };

            return new ResultData
            {
                rowid = detailRowID,
                returnid = 0,
                errmsg = "验证通过!"
            };
        }
    }
}
