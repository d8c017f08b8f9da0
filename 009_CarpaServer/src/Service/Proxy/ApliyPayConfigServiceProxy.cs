/*
 * Client-side proxy for a configuration endpoint. Save sends a config object, while BuildKey,
 * GetPrivateKey and DeleteAlipay take no arguments. Each parameterless call passes a new empty
 * HashObject in place of the name and value arrays, and each has both a callback form and a
 * returning form.
 */
namespace CarpaServer.Service.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public class ApliyPayConfigServiceProxy : PageServiceProxy {
        
        public ApliyPayConfigServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.ApliyPayConfigService.ajax") {
        }
        
        /// <summary>
        /// Save has only a callback form and uses the untyped handler, so it yields no result
        /// value.
        /// </summary>
        public void Save(IHashObject config, WebServiceSucceedEventHandler onSuccess) {
            this.Invoke("Save", new string[] {
                        "config"}, new object[] {
                        config}, onSuccess);
        }
        
        /// <summary>
        /// A fresh HashObject is built on every call rather than shared between calls.
        /// </summary>
        public void BuildKey(WebServiceSucceedEventHandler<string> onSuccess) {
            this.Invoke("BuildKey", new HashObject(), onSuccess);
        }
        
        public string BuildKey() {
            return this.Invoke<string>("BuildKey", new HashObject());
        }
        
        public void GetPrivateKey(WebServiceSucceedEventHandler<string> onSuccess) {
            this.Invoke("GetPrivateKey", new HashObject(), onSuccess);
        }
        
        public string GetPrivateKey() {
            return this.Invoke<string>("GetPrivateKey", new HashObject());
        }
        
        /// <summary>
        /// Reports through a bool handler; the returning overload below gives the same bool
        /// directly.
        /// </summary>
        public void DeleteAlipay(WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke("DeleteAlipay", new HashObject(), onSuccess);
        }
        
        public bool DeleteAlipay() {
            return this.Invoke<bool>("DeleteAlipay", new HashObject());
        }
    }
}
