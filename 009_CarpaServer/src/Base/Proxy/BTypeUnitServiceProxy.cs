/*
 * Sends delete calls to BTypeUnitService through the non-generic Invoke, so neither method
 * declares a result type for its handler.
 */
#pragma warning disable 1591

namespace CarpaServer.Base.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class BTypeUnitServiceProxy : PageServiceProxy {
        
        public BTypeUnitServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.BTypeUnitService.ajax") {
            }
        
        /// <summary>
        /// A single int id goes under the key "id".
        /// </summary>
        public void Delete(int id, WebServiceSucceedEventHandler onSuccess) {
            this.Invoke("Delete", new HashObject(new string[] {
                        "id"}, new object[] {
                        id}), onSuccess, null);
        }
        
        /// <summary>
        /// The proxy does not inspect data; it travels as the single "data" entry of the request.
        /// </summary>
        public void BatchDelete(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
            this.Invoke("BatchDelete", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess, null);
        }
    }
}
