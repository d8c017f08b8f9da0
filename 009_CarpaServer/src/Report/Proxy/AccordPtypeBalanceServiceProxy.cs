using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AccordPtypeBalance page.
    /// </summary>
    public class AccordPtypeBalanceServiceProxy : PageServiceProxy
    {
        public AccordPtypeBalanceServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AccordPtypeBalanceService.ajax")
        {
        }
    }
}
