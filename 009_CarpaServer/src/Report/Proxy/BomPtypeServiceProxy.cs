using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BomPtype page.
    /// </summary>
    public class BomPtypeServiceProxy : PageServiceProxy
    {
        public BomPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BomPtypeService.ajax")
        {
        }
    }
}
