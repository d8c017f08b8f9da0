using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// The page service of the client's FactStocksCargoDetail page.
    /// </summary>
    public class FactStocksCargoDetailServiceProxy : PageServiceProxy
    {
        public FactStocksCargoDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.FactStocksCargoDetailService.ajax")
        {
        }
    }
}
