/*
 * Its single call wraps the caller's query object under the key obj and hands back an int through
 * onSuccess; there is no direct form.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy {
    public class SaleHzFxInputServiceProxy : PageServiceProxy {

        public SaleHzFxInputServiceProxy()
            : base("CarpaServer/CarpaServer.Sale.SaleHzFxInputService.ajax") {
        }
        
        public void QuerySaleData(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess) {
            Invoke<int>("QuerySaleData", new HashObject(new string[]{"obj"},new object[]{obj}), onSuccess, null);
        }
    }
}
