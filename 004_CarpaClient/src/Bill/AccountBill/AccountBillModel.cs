using Carpa.Collections;
using CarpaClientScheme.Bill;
using CarpaServerScheme.Bill.Proxy;
using CarpaClientScheme;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Bill.AccountBill
{
    /// <summary>
    /// Model for account bills; adds nothing to BillModel.
    /// </summary>
    public class AccountBillModel : BillModel
    {
        public AccountBillModel()
        {
        }
    }
}
