/*
 * Proxy for the first-repair balance detail service with one call, SearchAtype, offered twice. One
 * overload hands the IHashObject to onSuccess and the other returns it. Both wrap the caller's
 * param under the key "param".
 */
namespace CarpaServer.QP.Vch.Proxy {
    
    
    public class FirstRepair_BalanceDetailServiceProxy : Carpa.Net.PageServiceProxy {
        
        public FirstRepair_BalanceDetailServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Vch.FirstRepair_BalanceDetailService.ajax") {
        }
        
        /// <summary>
        /// Atype类型数据搜索
        /// </summary>
        /// <param name="param">接收参数</param>
        public void SearchAtype(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The caller's param object is nested inside a new HashObject as the value of "param".
            // It is not sent as the top-level argument set.
            this.Invoke<Carpa.Collections.IHashObject>("SearchAtype", new Carpa.Collections.HashObject(new string[] {
                            "param"}, new object[] {
                            param}), onSuccess, null);
        }
        
        /// <summary>
        /// Atype类型数据搜索
        /// </summary>
        /// <param name="param">接收参数</param>
        public Carpa.Collections.IHashObject SearchAtype(Carpa.Collections.IHashObject param) {
            // Same request without a handler; the caller waits for Invoke's return value.
            return this.Invoke<Carpa.Collections.IHashObject>("SearchAtype", new Carpa.Collections.HashObject(new string[] {
                            "param"}, new object[] {
                            param}));
        }
    }
}
