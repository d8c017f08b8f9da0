using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's OneBuyAnaly page.
    /// </summary>
    public class OneBuyAnalyServiceProxy : PageServiceProxy
    {
        public OneBuyAnalyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.OneBuyAnalyService.ajax")
        {
        }
    }
}
