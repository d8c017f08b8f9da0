using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's BomPlan page.
    /// </summary>
    public class BomPlanServiceProxy : PageServiceProxy
    {
        public BomPlanServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.BomPlanService.ajax")
        {
        }
    }
}
