using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QryPickUpStatDetail page.
    /// </summary>
    public class QryPickUpStatDetailServiceProxy : PageServiceProxy
    {
        public QryPickUpStatDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QryPickUpStatDetailService.ajax")
        {
        }
    }
}
