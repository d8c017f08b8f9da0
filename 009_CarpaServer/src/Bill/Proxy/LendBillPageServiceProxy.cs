using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's LendBillPage page.
    /// </summary>
    public class LendBillPageServiceProxy : PageServiceProxy
    {
        public LendBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.LendBillPageService.ajax")
        {
        }
    }
}
