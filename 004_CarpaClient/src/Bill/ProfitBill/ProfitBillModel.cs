/*
 * Extends BillModel with three plain string properties: the start and end of a calculation date
 * range and a BtypeId. Each one is settable with no checks.
 */
using Carpa.Collections;
using CarpaClient;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Bill.ProfitBill
{
    /// <summary>
    /// 负责赠品单Model部分
    /// </summary>
    public class ProfitBillModel : BillModel
    {
        /// <summary>
        /// 开始计算日期
        /// </summary>
        public string CalcBegindate { get; set; }
        /// <summary>
        /// 结束计算日期
        /// </summary>
        public string CalcEnddate { get; set; }
        public string BtypeId { get; set; }
     }

}
