/*
 * Proxy that only fixes the PtypeItemSearchService path and declares no methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    public class PtypeItemSearchServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PtypeItemSearchServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.PtypeItemSearchService.ajax")
        { }
    }
}
