using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;

namespace CarpaClient.Bill.ProdCostDistributeBill
{
    /// <summary>
    /// 产品成本单据模型描述
    /// </summary>
    public class ProdCostDistributeBillModel : BillModel
    {
    }
}
