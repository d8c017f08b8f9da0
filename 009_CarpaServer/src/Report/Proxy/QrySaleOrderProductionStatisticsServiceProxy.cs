using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QrySaleOrderProductionStatistics page.
    /// </summary>
    public class QrySaleOrderProductionStatisticsServiceProxy : PageServiceProxy
    {
        public QrySaleOrderProductionStatisticsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QrySaleOrderProductionStatisticsService.ajax")
        {
        }
    }
}
