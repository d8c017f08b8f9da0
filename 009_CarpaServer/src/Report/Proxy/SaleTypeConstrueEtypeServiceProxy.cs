using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's SaleTypeConstrueEtype page.
    /// </summary>
    public class SaleTypeConstrueEtypeServiceProxy : PageServiceProxy
    {
        public SaleTypeConstrueEtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SaleTypeConstrueEtypeService.ajax")
        {
        }
    }
}
