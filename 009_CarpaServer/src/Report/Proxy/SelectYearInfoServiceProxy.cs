using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's SelectYearInfo page.
    /// </summary>
    public class SelectYearInfoServiceProxy : PageServiceProxy
    {
        public SelectYearInfoServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SelectYearInfoService.ajax")
        {
        }
    }
}
