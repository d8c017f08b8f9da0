using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsSaleBtypeStat page.
    /// </summary>
    public class GoodsSaleBtypeStatServiceProxy : PageServiceProxy
    {
        public GoodsSaleBtypeStatServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsSaleBtypeStatService.ajax")
        {
        }
    }
}
