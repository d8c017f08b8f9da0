using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's AccountBillPage page.
    /// </summary>
    public class AccountBillPageServiceProxy : PageServiceProxy
    {
        public AccountBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.AccountBillPageService.ajax")
        {
        }
    }
}
