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

        public Carpa.Collections.IHashObject LoadPromoNdx(int vchcode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("LoadPromoNdx", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }
    }
}
