using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's BillPosGiftPromo page (the POS gift and combination promotion bills).
    /// </summary>
    public class BillPosGiftPromoServiceProxy : PageServiceProxy
    {
        public BillPosGiftPromoServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.BillPosGiftPromoService.ajax")
        {
        }
    }
}
