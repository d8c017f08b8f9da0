using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's SaleTypeConstruePtype page.
    /// </summary>
    public class SaleTypeConstruePtypeServiceProxy : PageServiceProxy
    {
        public SaleTypeConstruePtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SaleTypeConstruePtypeService.ajax")
        {
        }
    }
}
