using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's WaveCycle page.
    /// </summary>
    public class WaveCycleServiceProxy : PageServiceProxy
    {
        public WaveCycleServiceProxy()
            : base("CarpaServer/CarpaServer.Report.WaveCycleService.ajax")
        {
        }
    }
}
