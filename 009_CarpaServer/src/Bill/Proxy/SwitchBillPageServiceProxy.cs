using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's SwitchBillPage page.
    /// </summary>
    public class SwitchBillPageServiceProxy : PageServiceProxy
    {
        public SwitchBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.SwitchBillPageService.ajax")
        {
        }
    }
}
