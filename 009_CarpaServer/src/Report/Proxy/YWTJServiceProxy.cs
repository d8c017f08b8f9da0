using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's YWTJ page.
    /// </summary>
    public class YWTJServiceProxy : PageServiceProxy
    {
        public YWTJServiceProxy()
            : base("CarpaServer/CarpaServer.Report.YWTJService.ajax")
        {
        }
    }
}
