/*
 * Proxy for the SalePlanConfigService.ajax address with one remote call. That call sends a row
 * under the key rowData and returns an int through its handler.
 */
namespace CarpaServer.SalePlan.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class SalePlanConfigServiceProxy : Carpa.Net.PageServiceProxy {
        
        public SalePlanConfigServiceProxy() : 
                base("CarpaServer/CarpaServer.SalePlan.SalePlanConfigService.ajax") {
        }
        
        /// <summary>
        /// The Invoke string keeps the lowercase remote name salePlanConfigDelete. Only a handler
        /// overload exists, so there is no direct-return form.
        /// </summary>
        public void salePlanConfigDelete(Carpa.Collections.IHashObject rowData, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            string[] __paramNames1 = new string[] {
                    "rowData"};
            object[] __paramValues1 = new object[] {
                    rowData};
            base.Invoke("salePlanConfigDelete", new Carpa.Collections.HashObject(__paramNames1, __paramValues1), onSuccess, null);
        }
    }
}
