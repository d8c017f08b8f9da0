using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QryDataGoodsSaleCostList page.
    /// </summary>
    public class QryDataGoodsSaleCostListServiceProxy : PageServiceProxy
    {
        public QryDataGoodsSaleCostListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QryDataGoodsSaleCostListService.ajax")
        {
        }
    }
}
