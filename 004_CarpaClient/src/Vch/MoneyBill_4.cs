// Written after MoneyBill_253 beside it, for XWBusinessReportInterceptor's print of the money bill "4" (VchConfig).
using CarpaServer.vch.Proxy;

namespace CarpaClient.vch
{
    /// <summary>
    /// VchConfig "4": the save-then-print hand-off of MoneyBill_253; its print's interceptor asks
    /// whether the lower grid (Grid2) prints too.
    /// </summary>
    public class MoneyBill_4 : MoneyBill_253
    {
        public MoneyBill_4(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService)
            : base(InBillForm, InBillService)
        {
        }
    }
}
