using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's SelectVchPromo page.
    /// </summary>
    public class SelectVchPromoServiceProxy : PageServiceProxy
    {
        public SelectVchPromoServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.SelectVchPromoService.ajax")
        {
        }
    }
}
