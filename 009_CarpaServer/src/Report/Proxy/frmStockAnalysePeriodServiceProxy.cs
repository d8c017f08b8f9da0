using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's frmStockAnalysePeriod page.
    /// </summary>
    public class frmStockAnalysePeriodServiceProxy : PageServiceProxy
    {
        public frmStockAnalysePeriodServiceProxy()
            : base("CarpaServer/CarpaServer.Report.frmStockAnalysePeriodService.ajax")
        {
        }
    }
}
