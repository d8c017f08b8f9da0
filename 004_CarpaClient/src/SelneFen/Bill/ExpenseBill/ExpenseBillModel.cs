using GalbeniaServer.Bill.Proxy;
using Carpa.Collections;
using SelneFen.Bill;
using CarpaServer.Common.Proxy;
using SelneFenScheme.Bill;
using CarpaServer.Common;
using SelneFenScheme.BillImport;
using System.Windows.Controls;
using SelneFen;
using GalbeniaServerScheme.Bill.Proxy;
using Galbenia.Windows.Controls;
using SelneFen.Report;
using CarpaClient.Bill;
namespace SelneFen.Bill.ExpenseBill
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
