/*
 * Proxy for KdBirdConfigService. saveKdBirdConfig sends data under the key "data" and signals
 * completion through the untyped handler, with no result returned.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.Service.Proxy {
    public class KdBirdConfigServiceProxy : PageServiceProxy {

        public KdBirdConfigServiceProxy()
            : base("CarpaServer/CarpaServer.Service.KdBirdConfigService.ajax") {
        }

        public void saveKdBirdConfig(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
            Invoke("saveKdBirdConfig", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
