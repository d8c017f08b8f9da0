using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's RetailKtypeSum page.
    /// </summary>
    public class RetailKtypeSumServiceProxy : PageServiceProxy
    {
        public RetailKtypeSumServiceProxy()
            : base("CarpaServer/CarpaServer.Report.RetailKtypeSumService.ajax")
        {
        }
    }
}
