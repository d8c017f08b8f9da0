using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsPCGZQuery page.
    /// </summary>
    public class GoodsPCGZQueryServiceProxy : PageServiceProxy
    {
        public GoodsPCGZQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsPCGZQueryService.ajax")
        {
        }
    }
}
