/*
 * Proxy for the AXDBHelper service with one call, GetConfig, in two overloads. The one with
 * onSuccess passes the IHashObject to the handler, and the one without returns it directly.
 */
namespace CarpaServer.ImportOCX.Proxy {
    
    
    public class AXDBHelperServiceProxy : Carpa.Net.PageServiceProxy {
        
        public AXDBHelperServiceProxy() : 
                base("CarpaServer/CarpaServer.ImportOCX.AXDBHelperService.ajax") {
        }
        
        public void GetConfig(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            this.Invoke<Carpa.Collections.IHashObject>("GetConfig", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        
        public Carpa.Collections.IHashObject GetConfig() {
            // GetConfig takes no arguments, so an empty HashObject is sent. This overload returns
            // Invoke's result instead of using a handler.
            return this.Invoke<Carpa.Collections.IHashObject>("GetConfig", new Carpa.Collections.HashObject());
        }
    }
}
