using Carpa.Net;

namespace CarpaServer.Other.VIPProj.Proxy
{
    /// <summary>
    /// The page service of the client's VIPProjReport page.
    /// </summary>
    public class VIPProjReportServiceProxy : PageServiceProxy
    {
        public VIPProjReportServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VIPProj.VIPProjReportService.ajax")
        {
        }
    }
}
