using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BtypeBuyAndSaleAnalysis page.
    /// </summary>
    public class BtypeBuyAndSaleAnalysisServiceProxy : PageServiceProxy
    {
        public BtypeBuyAndSaleAnalysisServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BtypeBuyAndSaleAnalysisService.ajax")
        {
        }
    }
}
