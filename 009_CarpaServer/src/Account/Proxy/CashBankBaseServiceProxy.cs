/*
 * Binds the CashBankBaseService ajax endpoint path to the page service base and adds no calls.
 */
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    public class CashBankBaseServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CashBankBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Account.CashBankBaseService.ajax")
        {
        }
    }
}
