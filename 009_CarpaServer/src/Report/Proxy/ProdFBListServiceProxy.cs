using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ProdFBList page.
    /// </summary>
    public class ProdFBListServiceProxy : PageServiceProxy
    {
        public ProdFBListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ProdFBListService.ajax")
        {
        }
    }
}
