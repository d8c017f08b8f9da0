using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's SelectFixedCondition page.
    /// </summary>
    public class SelectFixedConditionServiceProxy : PageServiceProxy
    {
        public SelectFixedConditionServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SelectFixedConditionService.ajax")
        {
        }
    }
}
