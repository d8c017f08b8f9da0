using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipAutoDiscountEdit page.
    /// </summary>
    public class VipAutoDiscountEditServiceProxy : PageServiceProxy
    {
        public VipAutoDiscountEditServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipAutoDiscountEditService.ajax")
        {
        }

        public Carpa.Collections.IHashObject CheckData(Carpa.Collections.IHashObject obj)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckData", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }));
        }

        public void DoSave(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DoSave", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public void GetDiscountEnd(Carpa.Collections.IHashObject reqObj, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetDiscountEnd", new Carpa.Collections.HashObject(new string[] { "reqObj" }, new object[] { reqObj }), onSuccess);
        }
    }
}
