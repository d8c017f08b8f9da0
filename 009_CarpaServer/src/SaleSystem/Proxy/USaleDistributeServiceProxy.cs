/*
 * Proxy for USaleDistributeService.ajax with one call that sends an operation type and a branch id
 * and receives a list.
 */
namespace CarpaServer.SaleSystem.Proxy {
    using System.Collections.Generic;
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class USaleDistributeServiceProxy : Carpa.Net.PageServiceProxy {
        
        public USaleDistributeServiceProxy() : 
                base("CarpaServer/CarpaServer.SaleSystem.USaleDistributeService.ajax") {
        }
        
        /// <summary>
        /// Has the same signature and key names as GetOperationList in
        /// UQuerySaleStatusForLineServiceProxy, but the request goes to this class's own service
        /// address.
        /// </summary>
        public void GetOperationList(string opType, string branchId, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            string[] __paramNames1 = new string[] {
                    "opType",
                    "branchId"};
            object[] __paramValues1 = new object[] {
                    opType,
                    branchId};
            base.Invoke("GetOperationList", new Carpa.Collections.HashObject(__paramNames1, __paramValues1), onSuccess, null);
        }
    }
}
