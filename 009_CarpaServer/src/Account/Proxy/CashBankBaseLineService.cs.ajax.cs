/*
 * Proxy with no calls of its own; it only binds PageServiceProxy to the CashBankBaseLineService
 * ajax path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class CashBankBaseLineServiceProxy : PageServiceProxy
    {
        public CashBankBaseLineServiceProxy() : base("CarpaServer/CarpaServer.Account.CashBankBaseLineService.ajax")
        {
        }
    }
}
