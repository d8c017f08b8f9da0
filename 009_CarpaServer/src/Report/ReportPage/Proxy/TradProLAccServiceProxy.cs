using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's TradProLAcc page.
    /// </summary>
    public class TradProLAccServiceProxy : PageServiceProxy
    {
        public TradProLAccServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.TradProLAccService.ajax")
        {
        }
    }
}
