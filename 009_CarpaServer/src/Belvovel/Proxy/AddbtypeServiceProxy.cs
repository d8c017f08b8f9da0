/*
 * Proxy for the AddbtypeService path that offers BindMerchant in two forms. One overload hands the
 * result to a callback; the other returns it as an IHashObject from Invoke<IHashObject>.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Belvovel.Proxy
{
    public class AddbtypeServiceProxy : Carpa.Net.PageServiceProxy
    {
        public AddbtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.AddbtypeService.ajax")
        { }
        public void BindMerchant(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The argument travels under the key "data". The keys array and values array are
            // parallel, so index 0 of each forms the pair.
            base.Invoke("BindMerchant", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
        public IHashObject BindMerchant(IHashObject data)
        {
            return base.Invoke<IHashObject>("BindMerchant", new HashObject(new string[] { "data" }, new object[] { data }));
        }
    }
}
