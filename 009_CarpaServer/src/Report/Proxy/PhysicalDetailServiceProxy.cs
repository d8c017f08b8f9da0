using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PhysicalDetail page.
    /// </summary>
    public class PhysicalDetailServiceProxy : PageServiceProxy
    {
        public PhysicalDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PhysicalDetailService.ajax")
        {
        }
    }
}
