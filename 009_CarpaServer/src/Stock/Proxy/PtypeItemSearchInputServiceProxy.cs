/*
 * Client proxy bound to the PtypeItemSearchInputService ajax path, adding no calls beyond
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Stock.Proxy
{
    public class PtypeItemSearchInputServiceProxy : PageServiceProxy
    {
        public PtypeItemSearchInputServiceProxy() : base("CarpaServer/CarpaServer.Stock.PtypeItemSearchInputService.ajax") { }

    }
}
