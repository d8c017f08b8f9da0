using Carpa.Net;

namespace CarpaServer.Report.SalePeriod.Proxy
{
    /// <summary>
    /// The page service of the client's SelectSalePlan page.
    /// </summary>
    public class SelectSalePlanServiceProxy : PageServiceProxy
    {
        public SelectSalePlanServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SalePeriod.SelectSalePlanService.ajax")
        {
        }
    }
}
