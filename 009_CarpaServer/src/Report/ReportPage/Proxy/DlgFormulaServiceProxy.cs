using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's DlgFormula page.
    /// </summary>
    public class DlgFormulaServiceProxy : PageServiceProxy
    {
        public DlgFormulaServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.DlgFormulaService.ajax")
        {
        }
    }
}
