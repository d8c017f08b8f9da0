using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's PtypeStockoutAnalysis page.
    /// </summary>
    public class PtypeStockoutAnalysisServiceProxy : PageServiceProxy
    {
        public PtypeStockoutAnalysisServiceProxy()
            : base("CarpaServer/CarpaServer.Report.PtypeStockoutAnalysisService.ajax")
        {
        }
    }
}
