using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's BillPromo page.
    /// </summary>
    public class BillPromoServiceProxy : PageServiceProxy
    {
        public BillPromoServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.BillPromoService.ajax")
        {
        }
    }
}
