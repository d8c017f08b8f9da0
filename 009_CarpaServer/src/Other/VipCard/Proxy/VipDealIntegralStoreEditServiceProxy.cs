using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipDealIntegralStoreEdit page.
    /// </summary>
    public class VipDealIntegralStoreEditServiceProxy : PageServiceProxy
    {
        public VipDealIntegralStoreEditServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipDealIntegralStoreEditService.ajax")
        {
        }

        public Carpa.Collections.IHashObject CheckData(Carpa.Collections.IHashObject parameters)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckData", new Carpa.Collections.HashObject(new string[] { "parameters" }, new object[] { parameters }));
        }

        public Carpa.Collections.IHashObject DoSave(Carpa.Collections.IHashObject objectParm)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("DoSave", new Carpa.Collections.HashObject(new string[] { "objectParm" }, new object[] { objectParm }));
        }

        public Carpa.Collections.IHashObject GetVipInfo(int cardid)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetVipInfo", new Carpa.Collections.HashObject(new string[] { "cardid" }, new object[] { cardid }));
        }
    }
}
