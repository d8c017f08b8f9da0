using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ChooseChart page.
    /// </summary>
    public class ChooseChartServiceProxy : PageServiceProxy
    {
        public ChooseChartServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ChooseChartService.ajax")
        {
        }
    }
}
