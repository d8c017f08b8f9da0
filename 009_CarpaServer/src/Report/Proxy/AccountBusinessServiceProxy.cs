using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AccountBusiness page.
    /// </summary>
    public class AccountBusinessServiceProxy : PageServiceProxy
    {
        public AccountBusinessServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AccountBusinessService.ajax")
        {
        }
    }
}
