using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QryDataYMDSaleReportStat page.
    /// </summary>
    public class QryDataYMDSaleReportStatServiceProxy : PageServiceProxy
    {
        public QryDataYMDSaleReportStatServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QryDataYMDSaleReportStatService.ajax")
        {
        }
    }
}
