using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QueryLendBrrow page.
    /// </summary>
    public class QueryLendBrrowServiceProxy : PageServiceProxy
    {
        public QueryLendBrrowServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QueryLendBrrowService.ajax")
        {
        }
    }
}
