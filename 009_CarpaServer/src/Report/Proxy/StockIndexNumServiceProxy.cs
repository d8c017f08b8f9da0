using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's StockIndexNum page.
    /// </summary>
    public class StockIndexNumServiceProxy : PageServiceProxy
    {
        public StockIndexNumServiceProxy()
            : base("CarpaServer/CarpaServer.Report.StockIndexNumService.ajax")
        {
        }
    }
}
