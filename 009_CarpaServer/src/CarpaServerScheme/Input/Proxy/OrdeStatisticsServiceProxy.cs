using Carpa.Net;

namespace CarpaServerScheme.Input.Proxy
{
    /// <summary>
    /// The page service of the client's OrdeStatistics page.
    /// </summary>
    public class OrdeStatisticsServiceProxy : PageServiceProxy
    {
        public OrdeStatisticsServiceProxy()
            : base("CarpaServer/CarpaServerScheme.Input.OrdeStatisticsService.ajax")
        {
        }
    }
}
