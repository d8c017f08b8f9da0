/*
 * Binds a PageServiceProxy to the StockAlertSetInputService ajax path and adds no operations of
 * its own.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Stock.Proxy
{
    public class StockAlertSetInputServiceProxy : PageServiceProxy
    {
        public StockAlertSetInputServiceProxy( ) : base("CarpaServer/CarpaServer.Stock.StockAlertSetInputService.ajax")
        {
        }
    }
}
