/*
 * Proxy with no calls of its own; it only binds PageServiceProxy to the
 * Te_MonthBalanceResultService ajax path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    public class Te_MonthBalanceResultServiceProxy : PageServiceProxy
    {
        public Te_MonthBalanceResultServiceProxy() : base("CarpaServer/CarpaServer.AC.Te_MonthBalanceResultService.ajax")
        {
        }
    }
}
