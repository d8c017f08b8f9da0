using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QryRetail page.
    /// </summary>
    public class QryRetailServiceProxy : PageServiceProxy
    {
        public QryRetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QryRetailService.ajax")
        {
        }
    }
}
