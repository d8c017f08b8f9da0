using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's SaleZxPtype page.
    /// </summary>
    public class SaleZxPtypeServiceProxy : PageServiceProxy
    {
        public SaleZxPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SaleZxPtypeService.ajax")
        {
        }
    }
}
