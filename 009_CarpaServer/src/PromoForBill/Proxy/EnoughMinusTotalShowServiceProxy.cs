/*
 * Proxy for the enough-minus total display service with one call, GetRuleData, offered twice. One
 * overload reports through onSuccess and the other returns the IHashObject directly. Both send
 * param under the key "param".
 */
namespace CarpaServer.PromoForBill.Proxy {
    
    
    public class EnoughMinusTotalShowServiceProxy : Carpa.Net.PageServiceProxy {
        
        public EnoughMinusTotalShowServiceProxy() : 
                base("CarpaServer/CarpaServer.PromoForBill.EnoughMinusTotalShowService.ajax") {
        }
        
        public void GetRuleData(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            this.Invoke<Carpa.Collections.IHashObject>("GetRuleData", new Carpa.Collections.HashObject(new string[] {
                            "param"}, new object[] {
                            param}), onSuccess, null);
        }
        
        /// <summary>
        /// Same request as the overload above but with no handler; the caller gets Invoke's return
        /// value.
        /// </summary>
        public Carpa.Collections.IHashObject GetRuleData(Carpa.Collections.IHashObject param) {
            return this.Invoke<Carpa.Collections.IHashObject>("GetRuleData", new Carpa.Collections.HashObject(new string[] {
                            "param"}, new object[] {
                            param}));
        }
    }
}
