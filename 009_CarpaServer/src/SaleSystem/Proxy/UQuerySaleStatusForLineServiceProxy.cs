/*
 * Proxy for UQuerySaleStatusForLineService.ajax with one call. The call sends an operation type
 * and a branch id and gets a list back through its handler.
 */
namespace CarpaServer.SaleSystem.Proxy {
    using System.Collections.Generic;
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class UQuerySaleStatusForLineServiceProxy : Carpa.Net.PageServiceProxy {
        
        public UQuerySaleStatusForLineServiceProxy() : 
                base("CarpaServer/CarpaServer.SaleSystem.UQuerySaleStatusForLineService.ajax") {
        }
        
        /// <summary>
        /// The result is a non-generic IList handed to onSuccess. opType and branchId are paired by
        /// position with their key names, so both arrays must be reordered together.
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
