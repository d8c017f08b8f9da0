using Carpa.Net;

namespace CarpaServer.Report.SalePeriod.Proxy
{
    /// <summary>
    /// The page service of the client's SalePlanPerAllot page.
    /// </summary>
    public class SalePlanPerAllotServiceProxy : PageServiceProxy
    {
        public SalePlanPerAllotServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SalePeriod.SalePlanPerAllotService.ajax")
        {
        }
    }
}
