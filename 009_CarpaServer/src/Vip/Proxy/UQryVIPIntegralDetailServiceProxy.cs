/*
 * Binds the inherited PageServiceProxy to the Vip UQryVIPIntegralDetailService address string and
 * adds no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vip.Proxy
{
    public class UQryVIPIntegralDetailServiceProxy : PageServiceProxy
    {
        public UQryVIPIntegralDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Vip.UQryVIPIntegralDetailService.ajax")
        {
        }
    }
}
