using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's UpStocksQty2 page.
    /// </summary>
    public class UpStocksQty2ServiceProxy : PageServiceProxy
    {
        public UpStocksQty2ServiceProxy()
            : base("CarpaServer/CarpaServer.Report.UpStocksQty2Service.ajax")
        {
        }
    }
}
