/*
 * Defines the account bill model, which adds nothing to BillModel.
 */
using Carpa.Collections;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using CarpaClient;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Bill.AccountBill
{
    public class AccountBillModel : BillModel
    {
        public AccountBillModel()
        {
        }
    }
}
