using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ChartShow page.
    /// </summary>
    public class ChartShowServiceProxy : PageServiceProxy
    {
        public ChartShowServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ChartShowService.ajax")
        {
        }
    }
}
