/*
 * Binds a page service proxy to the Stock UnStockCheckInput service path and declares no remote
 * operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Stock.UnStockCheckInputService.ajax
    /// </summary>
    public class UnStockCheckInputServiceProxy : PageServiceProxy
    {
        public UnStockCheckInputServiceProxy() : base("CarpaServer/CarpaServer.Stock.UnStockCheckInputService.ajax") { }
        

    }
}
