using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PkuCunListPtypeList page.
    /// </summary>
    public class PkuCunListPtypeListServiceProxy : PageServiceProxy
    {
        public PkuCunListPtypeListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PkuCunListPtypeListService.ajax")
        {
        }
    }
}
