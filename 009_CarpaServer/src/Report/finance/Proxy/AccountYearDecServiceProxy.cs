using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's AccountYearDec page.
    /// </summary>
    public class AccountYearDecServiceProxy : PageServiceProxy
    {
        public AccountYearDecServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.AccountYearDecService.ajax")
        {
        }
    }
}
