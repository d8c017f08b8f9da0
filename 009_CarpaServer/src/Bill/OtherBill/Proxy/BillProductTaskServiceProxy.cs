using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's BillProductTask page.
    /// </summary>
    public class BillProductTaskServiceProxy : PageServiceProxy
    {
        public BillProductTaskServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.BillProductTaskService.ajax")
        {
        }
    }
}
