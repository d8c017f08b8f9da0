/*
 * Client-side proxy with one call, ModflyPassword. It sends a single IHashObject under the name
 * data and hands the IHashObject result to a callback.
 */
namespace CarpaServer.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public class ModflyOperatorPasswordServiceProxy : PageServiceProxy {
        
        public ModflyOperatorPasswordServiceProxy() : 
                base("CarpaServer/CarpaServer.ModflyOperatorPasswordService.ajax") {
        }
        
        public void ModflyPassword(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke("ModflyPassword", new string[] {
                        "data"}, new object[] {
                        data}, onSuccess);
        }
    }
}
