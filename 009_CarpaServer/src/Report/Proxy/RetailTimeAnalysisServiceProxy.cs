using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's RetailTimeAnalysis page.
    /// </summary>
    public class RetailTimeAnalysisServiceProxy : PageServiceProxy
    {
        public RetailTimeAnalysisServiceProxy()
            : base("CarpaServer/CarpaServer.Report.RetailTimeAnalysisService.ajax")
        {
        }
    }
}
