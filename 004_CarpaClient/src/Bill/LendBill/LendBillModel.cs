/*
 * Declares the bill model for this bill kind as a subclass of BillModel that adds no members and
 * only calls the base constructor.
 */
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using Galbenia.Windows.Controls;

namespace CarpaClient.Bill.LendBill
{
    /// <summary>
    /// 借方单模型
    /// </summary>
    public class LendBillModel : BillModel
    {
        public LendBillModel()
            : base()
        {
           
        }
    }
}
