using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's CashRunFP page.
    /// </summary>
    public class CashRunFPServiceProxy : PageServiceProxy
    {
        public CashRunFPServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.CashRunFPService.ajax")
        {
        }
    }
}
