/*
 * Client-side proxy for its bill-query endpoint: it deletes bills, asks whether a bill may be
 * edited and runs a batch order operation. IsRequestCanEdit has two forms. One reports through a
 * callback, and the other returns the bool from Invoke<bool> directly.
 */
namespace CarpaServer.Buy.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public class BuyRequestBillQueryServiceProxy : PageServiceProxy {
        
        public BuyRequestBillQueryServiceProxy() : 
                base("CarpaServer/CarpaServer.Buy.BuyRequestBillQueryService.ajax") {
        }
        
        /// <summary>
        /// Uses the non-generic handler, so the caller gets no typed result; all the ids go over as
        /// one string, not a list.
        /// </summary>
        public void DelBill(string billnumberidlist, WebServiceSucceedEventHandler onSuccess) {
            this.Invoke("DelBill", new string[] {
                        "billnumberidlist"}, new object[] {
                        billnumberidlist}, onSuccess);
        }
        
        public void IsRequestCanEdit(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke("IsRequestCanEdit", new string[] {
                        "billnumberid"}, new object[] {
                        billnumberid}, onSuccess);
        }
        
        /// <summary>
        /// Same remote call and arrays as the callback overload above, but returns the result of
        /// Invoke&lt;bool&gt; to the caller.
        /// </summary>
        public bool IsRequestCanEdit(string billnumberid) {
            return this.Invoke<bool>("IsRequestCanEdit", new string[] {
                        "billnumberid"}, new object[] {
                        billnumberid});
        }
        
        /// <summary>
        /// flag is sent as an int beside the data string; the result reaches the callback as a
        /// string.
        /// </summary>
        public void BatchExecOrder(string data, int flag, WebServiceSucceedEventHandler<string> onSuccess) {
            this.Invoke("BatchExecOrder", new string[] {
                        "data",
                        "flag"}, new object[] {
                        data,
                        flag}, onSuccess);
        }
    }
}
