using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TSPKCMX page.
    /// </summary>
    public class TSPKCMXServiceProxy : PageServiceProxy
    {
        public TSPKCMXServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TSPKCMXService.ajax")
        {
        }
    }
}
