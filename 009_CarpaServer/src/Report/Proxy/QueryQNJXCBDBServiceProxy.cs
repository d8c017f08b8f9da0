using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QueryQNJXCBDB page.
    /// </summary>
    public class QueryQNJXCBDBServiceProxy : PageServiceProxy
    {
        public QueryQNJXCBDBServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QueryQNJXCBDBService.ajax")
        {
        }
    }
}
