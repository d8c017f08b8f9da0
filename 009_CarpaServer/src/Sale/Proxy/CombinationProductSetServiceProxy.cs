/*
 * Proxy for CombinationProductSetService. BatchExec sends param under the key "param" and reports
 * completion through the untyped handler, which carries no typed result back.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.Sale.Proxy {
    public class CombinationProductSetServiceProxy : PageServiceProxy {

        public CombinationProductSetServiceProxy()
            : base("CarpaServer/CarpaServer.Sale.CombinationProductSetService.ajax") {
        }

        public void BatchExec(IHashObject param, WebServiceSucceedEventHandler onSuccess) {
            Invoke("BatchExec", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
        }
    }
}
