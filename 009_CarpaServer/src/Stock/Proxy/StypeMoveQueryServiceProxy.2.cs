/*
 * Proxy that only fixes the StypeMoveQueryService path and declares no methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    public class StypeMoveQueryServiceProxy : Carpa.Net.PageServiceProxy
    {
        public StypeMoveQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StypeMoveQueryService.ajax")
        { }
    }
}
