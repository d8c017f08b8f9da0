using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's OneWareAnaly page.
    /// </summary>
    public class OneWareAnalyServiceProxy : PageServiceProxy
    {
        public OneWareAnalyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.OneWareAnalyService.ajax")
        {
        }
    }
}
