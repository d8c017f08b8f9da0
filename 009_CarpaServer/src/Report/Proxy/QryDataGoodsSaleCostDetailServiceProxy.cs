using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QryDataGoodsSaleCostDetail page.
    /// </summary>
    public class QryDataGoodsSaleCostDetailServiceProxy : PageServiceProxy
    {
        public QryDataGoodsSaleCostDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QryDataGoodsSaleCostDetailService.ajax")
        {
        }
    }
}
