using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FranchiserSaleStatistic page.
    /// </summary>
    public class FranchiserSaleStatisticServiceProxy : PageServiceProxy
    {
        public FranchiserSaleStatisticServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FranchiserSaleStatisticService.ajax")
        {
        }
    }
}
