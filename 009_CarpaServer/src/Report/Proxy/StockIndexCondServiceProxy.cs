using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's StockIndexCond page.
    /// </summary>
    public class StockIndexCondServiceProxy : PageServiceProxy
    {
        public StockIndexCondServiceProxy()
            : base("CarpaServer/CarpaServer.Report.StockIndexCondService.ajax")
        {
        }
    }
}
