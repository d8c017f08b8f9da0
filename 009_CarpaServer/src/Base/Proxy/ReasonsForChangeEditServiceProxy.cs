/*
 * Proxy with one call, doSave, which sends the par hash under the key "par" and reports a bool
 * reply to onSuccess. The remote name is the literal lowercase string "doSave", so renaming the C#
 * method leaves the call unchanged.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class ReasonsForChangeEditServiceProxy : Carpa.Net.PageServiceProxy {
        
        public ReasonsForChangeEditServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.ReasonsForChangeEditService.ajax") {
        }
        
        public void doSave(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("doSave", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}), onSuccess, null);
        }
    }
}
