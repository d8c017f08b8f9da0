/*
 * Forwards doSave to BTypeUnitEditService, passing data under the key "data". Invoke gets the
 * method name exactly as written, lower-case d included. It uses the non-generic Invoke, so no
 * typed result is declared for the handler.
 */
#pragma warning disable 1591

namespace CarpaServer.Base.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class BTypeUnitEditServiceProxy : PageServiceProxy {
        
        public BTypeUnitEditServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.BTypeUnitEditService.ajax") {
            }
        
        public void doSave(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
            this.Invoke("doSave", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess, null);
        }
    }
}
