using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PhysicalCompare page.
    /// </summary>
    public class PhysicalCompareServiceProxy : PageServiceProxy
    {
        public PhysicalCompareServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PhysicalCompareService.ajax")
        {
        }
    }
}
