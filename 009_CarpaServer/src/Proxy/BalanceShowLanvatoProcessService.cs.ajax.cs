/*
 * Proxy with no calls of its own; it only binds PageServiceProxy to the
 * BalanceShowLanvatoProcessService ajax path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy
{
    public class BalanceShowLanvatoProcessServiceProxy : PageServiceProxy
    {
        public BalanceShowLanvatoProcessServiceProxy() : base("CarpaServer/CarpaServer.BalanceShowLanvatoProcessService.ajax")
        {
        }
    }
}
