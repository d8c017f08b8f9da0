/*
 * Binds MoneyBillServiceProxy to the sale expense amortize bill service endpoint and adds no calls
 * of its own.
 */
namespace CarpaServer.Vch.Proxy
{
    using Carpa;
    using Carpa.Collections;

    public class SaleExpenseAmortizeBillServiceProxy : MoneyBillServiceProxy
    {
        public SaleExpenseAmortizeBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.SaleExpenseAmortizeBillService.ajax")
        {
        }
    }
}
