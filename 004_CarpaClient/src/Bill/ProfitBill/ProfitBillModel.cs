using CarpaClient.Common.BillWindow;
using Carpa.Collections;
using Carpa.Data.SQL;
using Carpa.DataFlow;
using CarpaClient;
using CarpaClientCommon.Common.Identity;
using Galbenia.Windows.Common;
using Carpa.IdGenerator;
using CarpaClient.Common;
using CarpaClient.Common.ParamSet;
using CarpaClient.Common;
using CarpaClient.Common.BillAction;
using CarpaServer.Bill.ProfitBill.Proxy;
using CarpaServer.Bill.CalcProfitBill.Proxy;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.PurchaseBill.Proxy;
using CarpaServer.MemberParam.Proxy;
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
        /// <summary>
        /// The value is only stored here, and nothing in this class checks or formats it.
        /// </summary>
        public string BtypeId { get; set; }
     }

}
