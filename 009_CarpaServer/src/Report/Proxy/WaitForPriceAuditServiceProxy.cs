using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's WaitForPriceAudit page.
    /// </summary>
    public class WaitForPriceAuditServiceProxy : PageServiceProxy
    {
        public WaitForPriceAuditServiceProxy()
            : base("CarpaServer/CarpaServer.Report.WaitForPriceAuditService.ajax")
        {
        }
    }
}
