/*
 * Proxy that derives from MoneyBillServiceProxy, passes only its own path to that base constructor
 * and adds no methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class BuyExpenseAmortizeBillServiceProxy : MoneyBillServiceProxy
    {
        public BuyExpenseAmortizeBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.BuyExpenseAmortizeBillService.ajax")
        { }
    }
}
