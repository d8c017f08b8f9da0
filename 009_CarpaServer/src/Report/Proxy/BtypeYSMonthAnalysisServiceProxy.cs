using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BtypeYSMonthAnalysis page.
    /// </summary>
    public class BtypeYSMonthAnalysisServiceProxy : PageServiceProxy
    {
        public BtypeYSMonthAnalysisServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BtypeYSMonthAnalysisService.ajax")
        {
        }
    }
}
