/*
 * Binds the base page proxy to the GoodsSellStatService path and adds no methods of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.SA.Proxy
{
    public class GoodsSellStatServiceProxy : PageServiceProxy
    {
        public GoodsSellStatServiceProxy()
            : base("CarpaServer/CarpaServer.SA.GoodsSellStatService.ajax")
        {
        }
    }
}
