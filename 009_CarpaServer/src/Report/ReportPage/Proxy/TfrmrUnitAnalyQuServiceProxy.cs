using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's TfrmrUnitAnalyQu page.
    /// </summary>
    public class TfrmrUnitAnalyQuServiceProxy : PageServiceProxy
    {
        public TfrmrUnitAnalyQuServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.TfrmrUnitAnalyQuService.ajax")
        {
        }
    }
}
