using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CommissionSelect page.
    /// </summary>
    public class CommissionSelectServiceProxy : PageServiceProxy
    {
        public CommissionSelectServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CommissionSelectService.ajax")
        {
        }
    }
}
