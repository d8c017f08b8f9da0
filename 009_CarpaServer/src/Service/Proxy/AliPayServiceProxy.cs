namespace CarpaServer.Service.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class AliPayServiceProxy : Carpa.Net.PageServiceProxy {
        
        /// <summary>
        /// Proxy for one remote delete call that identifies the record by an int id and expects a
        /// bool back. The handler form passes the bool to onSuccess; the other returns it.
        /// </summary>
        public AliPayServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.AliPayService.ajax") {
        }
        
        public void DeleteAlipay(int id, WebServiceSucceedEventHandler<bool> onSuccess) {
            // id is boxed into the object array under the key "id".
            base.Invoke<bool>("DeleteAlipay", new HashObject(new string[] {
                        "id"}, new object[] {
                        id}), onSuccess, null);
        }
        
        public bool DeleteAlipay(int id) {
            return base.Invoke<bool>("DeleteAlipay", new HashObject(new string[] {
                        "id"}, new object[] {
                        id}));
        }
    }
}
