using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's AccountBalanceAssist page.
    /// </summary>
    public class AccountBalanceAssistServiceProxy : PageServiceProxy
    {
        public AccountBalanceAssistServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.AccountBalanceAssistService.ajax")
        {
        }
    }
}
