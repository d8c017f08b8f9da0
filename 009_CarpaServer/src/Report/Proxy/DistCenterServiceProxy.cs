using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's DistCenter page.
    /// </summary>
    public class DistCenterServiceProxy : PageServiceProxy
    {
        public DistCenterServiceProxy()
            : base("CarpaServer/CarpaServer.Report.DistCenterService.ajax")
        {
        }
    }
}
