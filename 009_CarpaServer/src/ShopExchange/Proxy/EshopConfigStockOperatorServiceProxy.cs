/*
 * Client-side proxy with one call, DoUpdateService. It sends a ktypeids string to its endpoint,
 * and its untyped success handler gives the caller no result value.
 */
namespace CarpaServer.ShopExchange.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public class EshopConfigStockOperatorServiceProxy : PageServiceProxy {
        
        public EshopConfigStockOperatorServiceProxy() : 
                base("CarpaServer/CarpaServer.ShopExchange.EshopConfigStockOperatorService.ajax") {
        }
        
        public void DoUpdateService(string ktypeids, WebServiceSucceedEventHandler onSuccess) {
            this.Invoke("DoUpdateService", new string[] {
                        "ktypeids"}, new object[] {
                        ktypeids}, onSuccess);
        }
    }
}
