/*
 * Proxy with a single remote call. GetEtypeAll sends pageParams under the key "pageParams" and
 * passes the non-generic IList reply to onSuccess.
 */
namespace CarpaServer.Common.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class BillEtypeEditSelectorServiceProxy : Carpa.Net.PageServiceProxy {
        
        public BillEtypeEditSelectorServiceProxy() : 
                base("CarpaServer/CarpaServer.Common.BillEtypeEditSelectorService.ajax") {
        }
        
        public void GetEtypeAll(IHashObject pageParams, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // The key string must stay equal to the name the remote side reads; it is not taken
            // from the C# parameter.
            base.Invoke<System.Collections.IList>("GetEtypeAll", new HashObject(new string[] {
                        "pageParams"}, new object[] {
                        pageParams}), onSuccess, null);
        }
    }
}
