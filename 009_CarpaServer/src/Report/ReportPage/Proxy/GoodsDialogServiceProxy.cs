using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsDialog page.
    /// </summary>
    public class GoodsDialogServiceProxy : PageServiceProxy
    {
        public GoodsDialogServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.GoodsDialogService.ajax")
        {
        }
    }
}
