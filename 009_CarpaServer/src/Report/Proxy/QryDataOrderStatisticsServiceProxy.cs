using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QryDataOrderStatistics page.
    /// </summary>
    public class QryDataOrderStatisticsServiceProxy : PageServiceProxy
    {
        public QryDataOrderStatisticsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QryDataOrderStatisticsService.ajax")
        {
        }
    }
}
