using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QrySaleAnaly page.
    /// </summary>
    public class QrySaleAnalyServiceProxy : PageServiceProxy
    {
        public QrySaleAnalyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QrySaleAnalyService.ajax")
        {
        }
    }
}
