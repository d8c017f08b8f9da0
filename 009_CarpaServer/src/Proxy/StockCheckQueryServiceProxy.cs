using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's StockCheckQuery page.
    /// </summary>
    public class StockCheckQueryServiceProxy : PageServiceProxy
    {
        public StockCheckQueryServiceProxy()
            : base("CarpaServer/CarpaServer.StockCheckQueryService.ajax")
        {
        }
    }
}
