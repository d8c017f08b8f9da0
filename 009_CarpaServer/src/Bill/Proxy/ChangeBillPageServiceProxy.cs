using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's ChangeBillPage page.
    /// </summary>
    public class ChangeBillPageServiceProxy : PageServiceProxy
    {
        public ChangeBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.ChangeBillPageService.ajax")
        {
        }
    }
}
