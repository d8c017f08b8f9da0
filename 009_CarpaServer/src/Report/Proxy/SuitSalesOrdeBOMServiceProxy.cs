using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's SuitSalesOrdeBOM page.
    /// </summary>
    public class SuitSalesOrdeBOMServiceProxy : PageServiceProxy
    {
        public SuitSalesOrdeBOMServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SuitSalesOrdeBOMService.ajax")
        {
        }
    }
}
