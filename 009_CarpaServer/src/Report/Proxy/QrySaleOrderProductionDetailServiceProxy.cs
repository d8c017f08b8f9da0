using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QrySaleOrderProductionDetail page.
    /// </summary>
    public class QrySaleOrderProductionDetailServiceProxy : PageServiceProxy
    {
        public QrySaleOrderProductionDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QrySaleOrderProductionDetailService.ajax")
        {
        }
    }
}
