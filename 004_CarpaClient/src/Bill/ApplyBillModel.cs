using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Common;
using System.Windows.Controls;
using CarpaClient.Bill;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 调拨申请Model
    /// </summary>
    public class ApplyBillModel : BillModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ApplyBillModel()
        {
        }
    }
}
