using CarpaServer.Bill.Proxy;
using Carpa.Collections;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Common;
using System.Windows.Controls;
using SelneFen;
using Galbenia.Windows.Controls;
using SelneFen.Report;
using CarpaClient.Bill;
namespace CarpaClient.Bill.ExpenseBill
{
    /// <summary>
    /// 费用处理单Model
    /// </summary>
    public class ExpenseBillModel : BillModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExpenseBillModel()
        {
            
        }
    }
}
