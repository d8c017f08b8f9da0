using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BuyPlanPtype page.
    /// </summary>
    public class BuyPlanPtypeServiceProxy : PageServiceProxy
    {
        public BuyPlanPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BuyPlanPtypeService.ajax")
        {
        }
    }
}
