using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Bill.Common;
using CarpaClient;
using CarpaClientScheme;
using CarpaClientScheme.Bill;
using CarpaServer.Common.Proxy;
using CarpaServerScheme.Bill.Proxy;

namespace CarpaClient.Bill.ProdCostDistributeBill
{
    /// <summary>
    /// 产品成本单据模型描述
    /// </summary>
    public class ProdCostDistributeBillModel : BillModel
    {
    }
}
