using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsBuyBtypeStat page.
    /// </summary>
    public class GoodsBuyBtypeStatServiceProxy : PageServiceProxy
    {
        public GoodsBuyBtypeStatServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsBuyBtypeStatService.ajax")
        {
        }
    }
}
