using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedVoucherShow page.
    /// </summary>
    public class FixedVoucherShowServiceProxy : PageServiceProxy
    {
        public FixedVoucherShowServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedVoucherShowService.ajax")
        {
        }
    }
}
