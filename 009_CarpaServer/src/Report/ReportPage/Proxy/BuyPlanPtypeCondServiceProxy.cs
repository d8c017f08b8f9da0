using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's BuyPlanPtypeCond page.
    /// </summary>
    public class BuyPlanPtypeCondServiceProxy : PageServiceProxy
    {
        public BuyPlanPtypeCondServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.BuyPlanPtypeCondService.ajax")
        {
        }
    }
}
