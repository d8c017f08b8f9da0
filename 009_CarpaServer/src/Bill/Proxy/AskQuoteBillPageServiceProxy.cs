using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's AskQuoteBillPage page.
    /// </summary>
    public class AskQuoteBillPageServiceProxy : PageServiceProxy
    {
        public AskQuoteBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.AskQuoteBillPageService.ajax")
        {
        }
    }
}
