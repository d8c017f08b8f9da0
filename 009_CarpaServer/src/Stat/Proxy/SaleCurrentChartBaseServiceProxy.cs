/*
 * Binds a page service proxy to the Stat SaleCurrentChartBase service path and declares no remote
 * operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Stat.SaleCurrentChartBaseService.ajax
    /// </summary>
    public class SaleCurrentChartBaseServiceProxy : PageServiceProxy
    {
        public SaleCurrentChartBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.SaleCurrentChartBaseService.ajax") { }
        

    }
}
