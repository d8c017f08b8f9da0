using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's RationQuery page.
    /// </summary>
    public class RationQueryServiceProxy : PageServiceProxy
    {
        public RationQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.RationQueryService.ajax")
        {
        }
    }
}
