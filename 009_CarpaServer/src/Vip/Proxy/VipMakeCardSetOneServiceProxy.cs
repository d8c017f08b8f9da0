/*
 * Proxy for VipMakeCardSetOneService.ajax with two save calls. Each sends one IHashObject under
 * the key data and gets an int back through a handler.
 */
namespace CarpaServer.Vip.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class VipMakeCardSetOneServiceProxy : Carpa.Net.PageServiceProxy {
        
        public VipMakeCardSetOneServiceProxy() : 
                base("CarpaServer/CarpaServer.Vip.VipMakeCardSetOneService.ajax") {
        }
        
        /// <summary>
        /// Targets the remote SaveData method, and the int result goes to onSuccess.
        /// </summary>
        public void SaveData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            string[] __paramNames1 = new string[] {
                    "data"};
            object[] __paramValues1 = new object[] {
                    data};
            base.Invoke("SaveData", new Carpa.Collections.HashObject(__paramNames1, __paramValues1), onSuccess, null);
        }
        
        /// <summary>
        /// Sends the same key and shape as SaveData but names a different remote method,
        /// SaveDataEdit.
        /// </summary>
        public void SaveDataEdit(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            string[] __paramNames2 = new string[] {
                    "data"};
            object[] __paramValues2 = new object[] {
                    data};
            base.Invoke("SaveDataEdit", new Carpa.Collections.HashObject(__paramNames2, __paramValues2), onSuccess, null);
        }
    }
}
