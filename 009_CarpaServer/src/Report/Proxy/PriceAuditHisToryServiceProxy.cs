using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PriceAuditHisTory page.
    /// </summary>
    public class PriceAuditHisToryServiceProxy : PageServiceProxy
    {
        public PriceAuditHisToryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PriceAuditHisToryService.ajax")
        {
        }
    }
}
