/*
 * Binds PageServiceProxy to the StockPtypeAnsiEditService ajax path and declares no remote calls
 * of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy
{
    public class StockPtypeAnsiEditServiceProxy : PageServiceProxy
    {
        public StockPtypeAnsiEditServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Stat.StockPtypeAnsiEditService.ajax")
        {
        }
    }
}
