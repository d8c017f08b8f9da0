/*
 * Binds a PageServiceProxy to the StockAlermInputService ajax path and adds no operations of its
 * own.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Stock.Proxy
{
    public class StockAlermInputServiceProxy : PageServiceProxy
    {
        public StockAlermInputServiceProxy( ) : base("CarpaServer/CarpaServer.Stock.StockAlermInputService.ajax")
        {
        }
    }
}
