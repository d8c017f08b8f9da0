using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GroupPtypeList page.
    /// </summary>
    public class GroupPtypeListServiceProxy : PageServiceProxy
    {
        public GroupPtypeListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GroupPtypeListService.ajax")
        {
        }
    }
}
