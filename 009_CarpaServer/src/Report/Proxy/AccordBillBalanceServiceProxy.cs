using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AccordBillBalance page.
    /// </summary>
    public class AccordBillBalanceServiceProxy : PageServiceProxy
    {
        public AccordBillBalanceServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AccordBillBalanceService.ajax")
        {
        }
    }
}
