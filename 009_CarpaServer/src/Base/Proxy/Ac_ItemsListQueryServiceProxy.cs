/*
 * Proxy whose only call, DoUpdate, wraps the given hash under the key "data". It passes the
 * IHashObject reply to onSuccess, with null as Invoke's last argument.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class Ac_ItemsListQueryServiceProxy : Carpa.Net.PageServiceProxy {
        
        public Ac_ItemsListQueryServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.Ac_ItemsListQueryService.ajax") {
        }
        
        public void DoUpdate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("DoUpdate", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess, null);
        }
    }
}
