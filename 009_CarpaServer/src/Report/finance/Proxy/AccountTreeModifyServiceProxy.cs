using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's AccountTreeModify page.
    /// </summary>
    public class AccountTreeModifyServiceProxy : PageServiceProxy
    {
        public AccountTreeModifyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.AccountTreeModifyService.ajax")
        {
        }
    }
}
