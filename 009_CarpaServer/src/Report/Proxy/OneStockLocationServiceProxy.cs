using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's OneStockLocation page.
    /// </summary>
    public class OneStockLocationServiceProxy : PageServiceProxy
    {
        public OneStockLocationServiceProxy()
            : base("CarpaServer/CarpaServer.Report.OneStockLocationService.ajax")
        {
        }
    }
}
