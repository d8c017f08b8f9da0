using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QryDataOrderQuery page.
    /// </summary>
    public class QryDataOrderQueryServiceProxy : PageServiceProxy
    {
        public QryDataOrderQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QryDataOrderQueryService.ajax")
        {
        }
    }
}
