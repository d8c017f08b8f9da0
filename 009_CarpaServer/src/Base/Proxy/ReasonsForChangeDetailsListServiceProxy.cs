/*
 * Sends a whole IList to ReasonsForChangeDetailsListService's doSave method as the single "par"
 * entry. The bool result is typed for onSuccess, and no overload returns it directly.
 */
#pragma warning disable 1591

namespace CarpaServer.Base.Proxy {
    using System.Collections;
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class ReasonsForChangeDetailsListServiceProxy : PageServiceProxy {
        
        public ReasonsForChangeDetailsListServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.ReasonsForChangeDetailsListService.ajax") {
            }
        
        public void doSave(IList par, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("doSave", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}), onSuccess, null);
        }
    }
}
