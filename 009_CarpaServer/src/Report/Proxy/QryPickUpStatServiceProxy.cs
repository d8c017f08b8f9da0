using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QryPickUpStat page.
    /// </summary>
    public class QryPickUpStatServiceProxy : PageServiceProxy
    {
        public QryPickUpStatServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QryPickUpStatService.ajax")
        {
        }
    }
}
