using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BomPtypeCollect page.
    /// </summary>
    public class BomPtypeCollectServiceProxy : PageServiceProxy
    {
        public BomPtypeCollectServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BomPtypeCollectService.ajax")
        {
        }
    }
}
