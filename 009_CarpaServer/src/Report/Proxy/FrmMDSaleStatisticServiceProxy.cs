using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FrmMDSaleStatistic page.
    /// </summary>
    public class FrmMDSaleStatisticServiceProxy : PageServiceProxy
    {
        public FrmMDSaleStatisticServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FrmMDSaleStatisticService.ajax")
        {
        }
    }
}
