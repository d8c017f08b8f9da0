using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedImpairment page.
    /// </summary>
    public class FixedImpairmentServiceProxy : PageServiceProxy
    {
        public FixedImpairmentServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedImpairmentService.ajax")
        {
        }
    }
}
