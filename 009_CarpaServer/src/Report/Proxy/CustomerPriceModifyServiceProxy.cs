using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CustomerPriceModify page.
    /// </summary>
    public class CustomerPriceModifyServiceProxy : PageServiceProxy
    {
        public CustomerPriceModifyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CustomerPriceModifyService.ajax")
        {
        }
    }
}
