/*
 * Routes this PageServiceProxy to the Vch BalanceSelectService ajax path without declaring any
 * service calls.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class BalanceSelectServiceProxy : PageServiceProxy
    {
        public BalanceSelectServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.BalanceSelectService.ajax")
        {
        }

    }
}
