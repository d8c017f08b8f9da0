using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BrowsMergeVch page.
    /// </summary>
    public class BrowsMergeVchServiceProxy : PageServiceProxy
    {
        public BrowsMergeVchServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BrowsMergeVchService.ajax")
        {
        }
    }
}
