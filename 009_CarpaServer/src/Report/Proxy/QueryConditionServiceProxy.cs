using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QueryCondition page.
    /// </summary>
    public class QueryConditionServiceProxy : PageServiceProxy
    {
        public QueryConditionServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QueryConditionService.ajax")
        {
        }
    }
}
