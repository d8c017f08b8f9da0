/*
 * Points the base page proxy at its .ajax address and offers Save in two forms that make the same
 * call. One hands the IHashObject result to onSuccess, and the other returns it.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.BillCenter.Proxy
{
    public class AdjustShopDeductRateServiceProxy : PageServiceProxy
    {
        public AdjustShopDeductRateServiceProxy()
            : base("CarpaServer/CarpaServer.BillCenter.AdjustShopDeductRateService.ajax")
        {
        }

        public void Save(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("Save", new HashObject(new string[] { "Params" }, Params), onSuccess, null);
        }

        public IHashObject Save(IHashObject Params)
        {
            return base.Invoke<IHashObject>("Save", new HashObject(new string[] { "Params" }, Params));
        }
    }
}
