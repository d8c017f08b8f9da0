/*
 * Binds the base page proxy to the CombinationSaleOrderCollectService path and declares no calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Combination.Proxy
{
    public class CombinationSaleOrderCollectServiceProxy : PageServiceProxy
    {
        public CombinationSaleOrderCollectServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.Combination.CombinationSaleOrderCollectService.ajax")
        {
        }
    }
}
