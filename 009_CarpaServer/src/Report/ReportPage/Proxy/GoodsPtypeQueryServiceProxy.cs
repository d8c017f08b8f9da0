using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsPtypeQuery page.
    /// </summary>
    public class GoodsPtypeQueryServiceProxy : PageServiceProxy
    {
        public GoodsPtypeQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.GoodsPtypeQueryService.ajax")
        {
        }
    }
}
