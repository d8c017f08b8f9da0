/*
 * Proxy for BuyPriceOrderInfoService. Save sends data under the key "data" and reports back
 * through the untyped handler, so the caller gets no typed result.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.PriceInfo.Proxy {
    public class BuyPriceOrderInfoServiceProxy : PageServiceProxy {

        public BuyPriceOrderInfoServiceProxy()
            : base("CarpaServer/CarpaServer.PriceInfo.BuyPriceOrderInfoService.ajax") {
        }

        public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
            Invoke("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
