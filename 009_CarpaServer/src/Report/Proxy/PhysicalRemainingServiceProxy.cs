using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PhysicalRemaining page.
    /// </summary>
    public class PhysicalRemainingServiceProxy : PageServiceProxy
    {
        public PhysicalRemainingServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PhysicalRemainingService.ajax")
        {
        }
    }
}
