using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's frmQryOverStockChoose page.
    /// </summary>
    public class frmQryOverStockChooseServiceProxy : PageServiceProxy
    {
        public frmQryOverStockChooseServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.frmQryOverStockChooseService.ajax")
        {
        }
    }
}
