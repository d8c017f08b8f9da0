/*
 * Represents one detail line of an initial gather or pay bill: one business unit with its original
 * and settled amounts. Process resolves the unit name to an ID and validates the amounts, and Calc
 * converts the original-currency amounts to local currency. The parent bill calls both for every
 * line and then sums the results.
 */
using CarpaServer.ImportService.BillProcessActions;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService.BillModel
{
    public class GatherPayUstInitBillDetail:BaseBillDetail
    {
        ///<summary>
        ///0:验证成功
        ///-2：验证失败
        /// </summary>
        public ResultData Process(int detailRowID,DbHelper dbHelper,ConfigInfo configInfo,bool gather)
        {
            string retMessage = null;

            //对方单位
            retMessage = BillBtypeProcessAction.Process(BtypeName, out BtypeId, gather ? 
                                                BillBtypeProcessAction.bType.Customer :
                                                BillBtypeProcessAction.bType.Supply, 
                                                1, dbHelper:dbHelper, configInfo: configInfo);
            if (!string.IsNullOrEmpty(retMessage))
                return new ResultData() { rowid = detailRowID, returnid = -2, errmsg = retMessage };

            // Amounts are checked only after the unit resolves, so a line reports at most one
            // error.
            retMessage = CheckData();
            if (!string.IsNullOrEmpty(retMessage))
                return new ResultData() { rowid = detailRowID, returnid = -2, errmsg = retMessage };
            
            return new ResultData() { rowid = detailRowID, returnid = 0, errmsg = "验证通过!" };
        }

        public void Calc(CalcType type,decimal currencyRate)
        {
            // OC_Division divides by the rate and any other type multiplies, so NTotal 50 at rate
            // 2 gives Total 25 or 100. Both results then go through totalRound.
            if (type == CalcType.OC_Division)
            {
                Total = NTotal / currencyRate;
                CompleteTotal = NCompleteTotal / currencyRate;
            }
            else
            {
                Total = NTotal * currencyRate;
                CompleteTotal = NCompleteTotal * currencyRate;
            }

            Total = NumericalProcessAction.totalRound(Total);
            CompleteTotal = NumericalProcessAction.totalRound(CompleteTotal);
        }

        private string CheckData()
        {
            // The rules run in order: NTotal must be above zero and within the allowed decimal
            // places and size. NCompleteTotal must be zero or more, pass the same two checks, and
            // not exceed NTotal. So NTotal 100 with NCompleteTotal 120 fails the last rule. The
            // first broken rule's message is returned, or an empty string when all pass.
            if (NTotal <= 0M)
                return "原币金额没填或原币金额小于等于零!";
            else if (!NumericalProcessAction.CheckDecimalFractionLenByType(NTotal, NumericalProcessAction.NumberType.Total))
                return "原币金额小数位数大于2位!";
            else if (!NumericalProcessAction.CheckDecimalSizeByType(NTotal, NumericalProcessAction.NumberType.Total))
                return "原币金额大小超出系统允许最大范围!";
            if (NCompleteTotal < 0M)
                return "已结算原币不能小于零!";
            else if (!NumericalProcessAction.CheckDecimalFractionLenByType(NCompleteTotal, NumericalProcessAction.NumberType.Total))
                return "已结算原币金额小数位数大于2位!";
            else if (!NumericalProcessAction.CheckDecimalSizeByType(NCompleteTotal, NumericalProcessAction.NumberType.Total))
                return "已结算原币金额大小超出系统允许最大范围!";
            else if (NCompleteTotal > NTotal)
                return "已结算原币金额不能大于原币金额!";
            return string.Empty;
        }

        #region 属性
        /// <summary>
        /// 对方单位ID
        /// </summary>
        public string BtypeId = string.Empty;
        /// <summary>
        /// 对方单位代码
        /// </summary>
        public string BtypeCode = string.Empty;
        /// <summary>
        /// 对方单位名称
        /// </summary>
        public string BtypeName = string.Empty;
        /// <summary>
        /// 备注
        /// </summary>
        public string CommentX = string.Empty;
        /// <summary>
        /// 应收原币总额
        /// </summary>
        public decimal NTotal = 0M;
        /// <summary>
        /// 实收原币总额
        /// </summary>
        public decimal NCompleteTotal = 0M;
        /// <summary>
        /// 实收本币总额
        /// </summary>
        public decimal CompleteTotal = 0M;
        #endregion
    }

}
