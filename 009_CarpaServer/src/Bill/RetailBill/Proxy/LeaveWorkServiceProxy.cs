using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's LeaveWork page.
    /// </summary>
    public class LeaveWorkServiceProxy : PageServiceProxy
    {
        public LeaveWorkServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.LeaveWorkService.ajax")
        {
        }
    }
}
