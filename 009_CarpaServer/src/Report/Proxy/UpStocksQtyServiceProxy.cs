using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's UpStocksQty page.
    /// </summary>
    public class UpStocksQtyServiceProxy : PageServiceProxy
    {
        public UpStocksQtyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.UpStocksQtyService.ajax")
        {
        }
    }
}
