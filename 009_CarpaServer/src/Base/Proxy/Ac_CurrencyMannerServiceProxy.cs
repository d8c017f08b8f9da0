/*
 * Client proxy for one ajax page service, whose address is fixed in the constructor. Each method
 * sends a named remote call through the inherited Invoke. DoUpdate sends one argument and declares
 * no typed result. The two parameterless queries each come as a pair: one overload hands the
 * IHashObject reply to onSuccess, and the other returns it directly.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class Ac_CurrencyMannerServiceProxy : Carpa.Net.PageServiceProxy {
        
        public Ac_CurrencyMannerServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.Ac_CurrencyMannerService.ajax") {
        }
        
        public void DoUpdate(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
            // The method name and the key "data" are literal strings, so renaming this C# method
            // or its parameter does not change what is sent.
            base.Invoke("DoUpdate", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess, null);
        }
        
        public void GetIsforeigncurrency(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("GetIsforeigncurrency", new HashObject(), onSuccess, null);
        }
        
        public IHashObject GetIsforeigncurrency() {
            return base.Invoke<IHashObject>("GetIsforeigncurrency", new HashObject());
        }
        
        public void GetSysRow(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("GetSysRow", new HashObject(), onSuccess, null);
        }
        
        public IHashObject GetSysRow() {
            return base.Invoke<IHashObject>("GetSysRow", new HashObject());
        }
    }
}
