using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CustomerPriceDelete page.
    /// </summary>
    public class CustomerPriceDeleteServiceProxy : PageServiceProxy
    {
        public CustomerPriceDeleteServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CustomerPriceDeleteService.ajax")
        {
        }
    }
}
