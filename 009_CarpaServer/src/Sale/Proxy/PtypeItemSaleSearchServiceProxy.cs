/*
 * Client proxy bound to the PtypeItemSaleSearchService ajax path, adding no calls beyond
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Sale.Proxy
{
    public class PtypeItemSaleSearchServiceProxy : PageServiceProxy
    {
        public PtypeItemSaleSearchServiceProxy() : base("CarpaServer/CarpaServer.Sale.PtypeItemSaleSearchService.ajax") { }

    }
}
