using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's CommissionOthBillPage page.
    /// </summary>
    public class CommissionOthBillServiceProxy : PageServiceProxy
    {
        public CommissionOthBillServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.CommissionOthBillService.ajax")
        {
        }
    }
}
