using Carpa.Net;

namespace CarpaServer.Report.SalePeriod.Proxy
{
    /// <summary>
    /// The page service of the client's SalePeriodItemEdit page.
    /// </summary>
    public class SalePeriodItemEditServiceProxy : PageServiceProxy
    {
        public SalePeriodItemEditServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SalePeriod.SalePeriodItemEditService.ajax")
        {
        }
    }
}
