using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's RetailInputQty page.
    /// </summary>
    public class RetailInputQtyServiceProxy : PageServiceProxy
    {
        public RetailInputQtyServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.RetailInputQtyService.ajax")
        {
        }
    }
}
