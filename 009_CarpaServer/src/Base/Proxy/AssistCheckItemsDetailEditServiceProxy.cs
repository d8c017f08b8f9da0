/*
 * Sends one item to AssistCheckItemsDetailEditService's DoSave method as the single "item" entry
 * of a HashObject. The bool result is typed for the onSuccess handler, and no overload returns it
 * directly.
 */
#pragma warning disable 1591

namespace CarpaServer.Base.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class AssistCheckItemsDetailEditServiceProxy : PageServiceProxy {
        
        public AssistCheckItemsDetailEditServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.AssistCheckItemsDetailEditService.ajax") {
            }
        
        public void DoSave(IHashObject item, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("DoSave", new HashObject(new string[] {
                        "item"}, new object[] {
                        item}), onSuccess, null);
        }
    }
}
