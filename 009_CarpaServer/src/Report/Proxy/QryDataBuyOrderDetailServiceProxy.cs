using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QryDataBuyOrderDetail page.
    /// </summary>
    public class QryDataBuyOrderDetailServiceProxy : PageServiceProxy
    {
        public QryDataBuyOrderDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QryDataBuyOrderDetailService.ajax")
        {
        }
    }
}
