/*
 * Binds a PageServiceProxy to the BalancePriceSelectService path and adds no methods of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.AC.Proxy
{
    public class BalancePriceSelectServiceProxy : PageServiceProxy
    {
        public BalancePriceSelectServiceProxy():
            base("CarpaServer/CarpaServer.AC.BalancePriceSelectService.ajax")
		{
		}
    }
}
