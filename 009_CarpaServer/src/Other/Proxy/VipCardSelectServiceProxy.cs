using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's VipCardSelect page.
    /// </summary>
    public class VipCardSelectServiceProxy : PageServiceProxy
    {
        public VipCardSelectServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCardSelectService.ajax")
        {
        }

        public int GetCardsPromoType(Carpa.Collections.IHashObject inparam)
        {
            return base.Invoke<int>("GetCardsPromoType", new Carpa.Collections.HashObject(new string[] { "inparam" }, new object[] { inparam }));
        }

        public void GetVIPDiscount(Carpa.Collections.IHashObject getVIPDisCountparams, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetVIPDiscount", new Carpa.Collections.HashObject(new string[] { "getVIPDisCountparams" }, new object[] { getVIPDisCountparams }), onSuccess);
        }
    }
}
