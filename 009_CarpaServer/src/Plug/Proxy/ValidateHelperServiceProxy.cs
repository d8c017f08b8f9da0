/*
 * Proxy for two parameterless remote calls, each in a handler form and a returning form. Every
 * request is an empty HashObject; only the method name differs, and both expect an IHashObject
 * reply.
 */
namespace CarpaServer.Plug.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class ValidateHelperServiceProxy : Carpa.Net.PageServiceProxy {
        
        public ValidateHelperServiceProxy() : 
                base("CarpaServer/CarpaServer.Plug.ValidateHelperService.ajax") {
        }
        
        public void GetRegisterInfo(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The reply goes to onSuccess instead of being returned.
            base.Invoke<IHashObject>("GetRegisterInfo", new HashObject(), onSuccess, null);
        }
        
        public IHashObject GetRegisterInfo() {
            // The same request as above, but the IHashObject comes back directly from Invoke.
            return base.Invoke<IHashObject>("GetRegisterInfo", new HashObject());
        }
        
        public void ValidatePlug(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("ValidatePlug", new HashObject(), onSuccess, null);
        }
        
        public IHashObject ValidatePlug() {
            return base.Invoke<IHashObject>("ValidatePlug", new HashObject());
        }
    }
}
