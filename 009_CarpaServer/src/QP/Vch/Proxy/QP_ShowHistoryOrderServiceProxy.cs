/*
 * Proxy for the history order service with one call, FindAllHistoryOrder, in two overloads. Both
 * send the caller's hashobj under the key "hashobj" and get back an IList. One overload hands it
 * to onSuccess and the other returns it.
 */
namespace CarpaServer.QP.Vch.Proxy {
    
    
    public class QP_ShowHistoryOrderServiceProxy : Carpa.Net.PageServiceProxy {
        
        public QP_ShowHistoryOrderServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Vch.QP_ShowHistoryOrderService.ajax") {
        }
        
        public void FindAllHistoryOrder(Carpa.Collections.IHashObject hashobj, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            this.Invoke<System.Collections.IList>("FindAllHistoryOrder", new Carpa.Collections.HashObject(new string[] {
                            "hashobj"}, new object[] {
                            hashobj}), onSuccess, null);
        }
        
        public System.Collections.IList FindAllHistoryOrder(Carpa.Collections.IHashObject hashobj) {
            // Blocking form of the same request; the IList is returned from Invoke instead of
            // passed to a handler.
            return this.Invoke<System.Collections.IList>("FindAllHistoryOrder", new Carpa.Collections.HashObject(new string[] {
                            "hashobj"}, new object[] {
                            hashobj}));
        }
    }
}
