using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's AccountBalance page.
    /// </summary>
    public class AccountBalanceServiceProxy : PageServiceProxy
    {
        public AccountBalanceServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.AccountBalanceService.ajax")
        {
        }
    }
}
