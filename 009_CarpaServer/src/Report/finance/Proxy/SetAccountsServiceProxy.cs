using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's SetAccounts page.
    /// </summary>
    public class SetAccountsServiceProxy : PageServiceProxy
    {
        public SetAccountsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.SetAccountsService.ajax")
        {
        }
    }
}
