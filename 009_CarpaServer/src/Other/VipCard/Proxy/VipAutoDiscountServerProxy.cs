using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipAutoDiscountServer page.
    /// </summary>
    public class VipAutoDiscountServerProxy : PageServiceProxy
    {
        public VipAutoDiscountServerProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipAutoDiscountServer.ajax")
        {
        }

        public void DoDelete(Carpa.Collections.IHashObject parameters, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DoDelete", new Carpa.Collections.HashObject(new string[] { "parameters" }, new object[] { parameters }), onSuccess);
        }

        public bool IsCanEdit(int autoid)
        {
            return base.Invoke<bool>("IsCanEdit", new Carpa.Collections.HashObject(new string[] { "autoid" }, new object[] { autoid }));
        }

        public void VipCardDiscountIsSeries(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("VipCardDiscountIsSeries", new Carpa.Collections.HashObject(), onSuccess);
        }
    }
}
