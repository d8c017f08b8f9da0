/*
 * Proxy with one call, editUnit, which wraps the data hash under the key "data" and hands the int
 * reply to onSuccess. No overload returns the value directly.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class UnitMoreEditServiceProxy : Carpa.Net.PageServiceProxy {
        
        public UnitMoreEditServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.UnitMoreEditService.ajax") {
        }
        
        public void editUnit(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("editUnit", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess, null);
        }
    }
}
