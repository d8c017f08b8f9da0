using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsSaleStat page.
    /// </summary>
    public class GoodsSaleStatServiceProxy : PageServiceProxy
    {
        public GoodsSaleStatServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsSaleStatService.ajax")
        {
        }
    }
}
