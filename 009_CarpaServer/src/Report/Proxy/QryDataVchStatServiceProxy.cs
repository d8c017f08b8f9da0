using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QryDataVchStat page.
    /// </summary>
    public class QryDataVchStatServiceProxy : PageServiceProxy
    {
        public QryDataVchStatServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QryDataVchStatService.ajax")
        {
        }
    }
}
