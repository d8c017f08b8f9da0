using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BtypeSaleSKStatistics page.
    /// </summary>
    public class BtypeSaleSKStatisticsServiceProxy : PageServiceProxy
    {
        public BtypeSaleSKStatisticsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BtypeSaleSKStatisticsService.ajax")
        {
        }
    }
}
