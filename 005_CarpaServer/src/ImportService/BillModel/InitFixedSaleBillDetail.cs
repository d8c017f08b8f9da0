/*
 * Validates one detail row of a fixed-asset sale bill: it derives Total from NTotal, then resolves
 * the row's account item into AtypeId, and reports the first failure as a ResultData for that row
 * with returnid -2, or success with returnid 0.
 */
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;

namespace CarpaServer.ImportService.BillModel
{
    public class InitFixedSaleBillDetail
    {
        public string AtypeUserCode = "";
        public string AtypeId = "";
        public string AtypeUserFullname = "";
        public decimal NTotal = 0.0000000000M;
        public decimal Total = 0.0000000000M;
        public string DetailComment = "";

        /// <summary>
        /// 进销存固定资产销售单明细验证
        /// </summary>
        /// <param name="stypeid">单据类型</param>
        /// <param name="calcType">计算方式</param>
        /// <param name="currencyRate">汇率</param>
        /// <param name="dbHelper">DBHelper类</param>
        /// <param name="configInfo">配置信息</param>
        /// <param name="detailRowID">明细行号</param>
        /// <returns>验证结果</returns>
        public ResultData Process(string stypeid, CalcType calcType, decimal currencyRate,
                                    DbHelper dbHelper, ConfigInfo configInfo, int detailRowID)
        {
            string result = null;
            // ProcessNTotal writes Total through an out parameter, so Total is replaced on every
            // call even when a message comes back; the conversion uses calcType and currencyRate.
            result = NumericalProcessAction.ProcessNTotal(NTotal, out Total, calcType, currencyRate);
            if (!string.IsNullOrEmpty(result)) return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };
            // Reached only when the amount check passed; the lookup uses AtypeUserFullname and
            // AtypeUserCode as a ZCItem account and fills AtypeId through an out parameter.
            result = AcItemsProcessAtion.Process(AtypeUserFullname, stypeid, AtypeUserCode, out AtypeId,
                                                dbHelper, configInfo,AcItemType.ZCItem );            
            if (!string.IsNullOrEmpty(result)) return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };
            return new ResultData { rowid = detailRowID, returnid = 0, errmsg = "验证通过!" }; 
        }
    }
}
