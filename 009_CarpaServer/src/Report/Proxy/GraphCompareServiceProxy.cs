using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GraphCompare page.
    /// </summary>
    public class GraphCompareServiceProxy : PageServiceProxy
    {
        public GraphCompareServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GraphCompareService.ajax")
        {
        }
    }
}
