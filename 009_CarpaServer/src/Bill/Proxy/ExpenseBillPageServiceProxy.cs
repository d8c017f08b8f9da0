using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's ExpenseBillPage page.
    /// </summary>
    public class ExpenseBillPageServiceProxy : PageServiceProxy
    {
        public ExpenseBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.ExpenseBillPageService.ajax")
        {
        }
    }
}
