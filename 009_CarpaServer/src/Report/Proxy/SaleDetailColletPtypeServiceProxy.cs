using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's SaleDetailColletPtype page.
    /// </summary>
    public class SaleDetailColletPtypeServiceProxy : PageServiceProxy
    {
        public SaleDetailColletPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SaleDetailColletPtypeService.ajax")
        {
        }
    }
}
