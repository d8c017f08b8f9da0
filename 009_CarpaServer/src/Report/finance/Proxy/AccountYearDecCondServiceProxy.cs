using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's AccountYearDecCond page.
    /// </summary>
    public class AccountYearDecCondServiceProxy : PageServiceProxy
    {
        public AccountYearDecCondServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.AccountYearDecCondService.ajax")
        {
        }
    }
}
