using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GetSaleLay page.
    /// </summary>
    public class GetSaleLayServiceProxy : PageServiceProxy
    {
        public GetSaleLayServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GetSaleLayService.ajax")
        {
        }
    }
}
