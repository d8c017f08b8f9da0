using Carpa.Net;

namespace CarpaServer.Report.SalePeriod.Proxy
{
    /// <summary>
    /// The page service of the client's SelectPlanPeriodGroup page.
    /// </summary>
    public class SelectPlanPeriodGroupServiceProxy : PageServiceProxy
    {
        public SelectPlanPeriodGroupServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SalePeriod.SelectPlanPeriodGroupService.ajax")
        {
        }
    }
}
