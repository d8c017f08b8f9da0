using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's SelectMonthInfo page.
    /// </summary>
    public class SelectMonthInfoServiceProxy : PageServiceProxy
    {
        public SelectMonthInfoServiceProxy()
            : base("CarpaServer/CarpaServer.Report.SelectMonthInfoService.ajax")
        {
        }
    }
}
