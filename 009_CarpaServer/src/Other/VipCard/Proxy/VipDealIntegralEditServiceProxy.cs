using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipDealIntegralEdit page.
    /// </summary>
    public class VipDealIntegralEditServiceProxy : PageServiceProxy
    {
        public VipDealIntegralEditServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipDealIntegralEditService.ajax")
        {
        }

        public void DoSave(Carpa.Collections.IHashObject vchObj, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("DoSave", new Carpa.Collections.HashObject(new string[] { "vchObj" }, new object[] { vchObj }), onSuccess);
        }

        public Carpa.Collections.IHashObject GetVipInfo(int cardid)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetVipInfo", new Carpa.Collections.HashObject(new string[] { "cardid" }, new object[] { cardid }));
        }
    }
}
