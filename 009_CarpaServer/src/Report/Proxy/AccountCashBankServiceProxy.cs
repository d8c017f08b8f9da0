using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AccountCashBank page.
    /// </summary>
    public class AccountCashBankServiceProxy : PageServiceProxy
    {
        public AccountCashBankServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AccountCashBankService.ajax")
        {
        }
    }
}
