using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PhysicalProdFBList page.
    /// </summary>
    public class PhysicalProdFBListServiceProxy : PageServiceProxy
    {
        public PhysicalProdFBListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PhysicalProdFBListService.ajax")
        {
        }
    }
}
