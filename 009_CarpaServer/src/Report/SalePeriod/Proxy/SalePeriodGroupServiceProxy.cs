using Carpa.Net;

namespace CarpaServer.Report.SalePeriod.Proxy
{
    /// <summary>
    /// The page service of the client's SalePeriodGroup page.
    /// </summary>
    public class SalePeriodGroupServiceProxy : PageServiceProxy
    {
        public SalePeriodGroupServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SalePeriod.SalePeriodGroupService.ajax")
        {
        }
    }
}
