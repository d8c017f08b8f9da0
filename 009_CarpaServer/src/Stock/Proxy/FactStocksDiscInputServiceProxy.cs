/*
 * Points the base page proxy at one service path and adds no calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    public class FactStocksDiscInputServiceProxy : PageServiceProxy
    {


        public FactStocksDiscInputServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.FactStocksDiscInputService.ajax")
        {

        }

    }
}
