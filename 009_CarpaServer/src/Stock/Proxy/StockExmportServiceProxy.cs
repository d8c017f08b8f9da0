/*
 * Proxy that derives from GoodsBillServiceProxy instead of PageServiceProxy and passes its own
 * endpoint path to that base. It adds GetFzQty in both a callback form and a returning form.
 */
namespace CarpaServer.Stock.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public class StockExmportServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy {
        
        public StockExmportServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.StockExmportService.ajax") {
        }
        
        public void GetFzQty(IHashObject i, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke("GetFzQty", new string[] {
                        "i"}, new object[] {
                        i}, onSuccess);
        }
        
        /// <summary>
        /// Returning form of GetFzQty; it sends the same single argument under the name i.
        /// </summary>
        public IHashObject GetFzQty(IHashObject i) {
            return this.Invoke<IHashObject>("GetFzQty", new string[] {
                        "i"}, new object[] {
                        i});
        }
    }
}
