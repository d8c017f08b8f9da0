using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ProductionPlane page.
    /// </summary>
    public class ProductionPlaneServiceProxy : PageServiceProxy
    {
        public ProductionPlaneServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ProductionPlaneService.ajax")
        {
        }
    }
}
