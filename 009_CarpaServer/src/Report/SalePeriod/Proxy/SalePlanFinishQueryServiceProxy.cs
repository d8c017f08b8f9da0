using Carpa.Net;

namespace CarpaServer.Report.SalePeriod.Proxy
{
    /// <summary>
    /// The page service of the client's SalePlanFinishQuery page.
    /// </summary>
    public class SalePlanFinishQueryServiceProxy : PageServiceProxy
    {
        public SalePlanFinishQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SalePeriod.SalePlanFinishQueryService.ajax")
        {
        }
    }
}
