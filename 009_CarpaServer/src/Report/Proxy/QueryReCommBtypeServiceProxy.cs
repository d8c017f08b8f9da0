using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QueryReCommBtype page.
    /// </summary>
    public class QueryReCommBtypeServiceProxy : PageServiceProxy
    {
        public QueryReCommBtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QueryReCommBtypeService.ajax")
        {
        }
    }
}
