using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's FrmRetailCFG page.
    /// </summary>
    public class FrmRetailCFGServiceProxy : PageServiceProxy
    {
        public FrmRetailCFGServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.FrmRetailCFGService.ajax")
        {
        }
    }
}
