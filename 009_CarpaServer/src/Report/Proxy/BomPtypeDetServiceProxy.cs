using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BomPtypeDet page.
    /// </summary>
    public class BomPtypeDetServiceProxy : PageServiceProxy
    {
        public BomPtypeDetServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BomPtypeDetService.ajax")
        {
        }
    }
}
