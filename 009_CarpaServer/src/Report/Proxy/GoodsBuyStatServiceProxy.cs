using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsBuyStat page.
    /// </summary>
    public class GoodsBuyStatServiceProxy : PageServiceProxy
    {
        public GoodsBuyStatServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsBuyStatService.ajax")
        {
        }
    }
}
