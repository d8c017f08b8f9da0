using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// The page service of the client's SalePlan page.
    /// </summary>
    public class SalePlanServiceProxy : PageServiceProxy
    {
        public SalePlanServiceProxy()
            : base("CarpaServer/CarpaServer.Base.SalePlanService.ajax")
        {
        }
    }
}
