/*
 * Adds no methods; it only fixes the ReportCommService endpoint path for PageServiceProxy.
 */
namespace CarpaServer.Common.Proxy
{
    using Carpa.Net;

    public class ReportCommServiceProxy : PageServiceProxy
    {
        public ReportCommServiceProxy() : base("CarpaServer/CarpaServer.Common.ReportCommService.ajax")
        {
        }
    }
}
