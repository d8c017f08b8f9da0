using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PkuCunListPtype page.
    /// </summary>
    public class PkuCunListPtypeServiceProxy : PageServiceProxy
    {
        public PkuCunListPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PkuCunListPtypeService.ajax")
        {
        }
    }
}
