using Carpa.Net;

namespace CarpaServer.Report.ReportPage.Proxy
{
    /// <summary>
    /// The page service of the client's FixedDepreciationQry page.
    /// </summary>
    public class FixedDepreciationQryServiceProxy : PageServiceProxy
    {
        public FixedDepreciationQryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ReportPage.FixedDepreciationQryService.ajax")
        {
        }
    }
}
