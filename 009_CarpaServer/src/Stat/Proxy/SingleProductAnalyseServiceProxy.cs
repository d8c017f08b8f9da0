/*
 * Binds a page service proxy to the Stat SingleProductAnalyse service path and declares no remote
 * operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Stat.SingleProductAnalyseService.ajax
    /// </summary>
    public class SingleProductAnalyseServiceProxy : PageServiceProxy
    {
        public SingleProductAnalyseServiceProxy() : base("CarpaServer/CarpaServer.Stat.SingleProductAnalyseService.ajax") { }
        

    }
}
