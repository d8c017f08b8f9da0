/*
 * Proxy for FuPriceConfigService.ajax with a remove call that takes one IHashObject and a save
 * call that takes a list. Both return an int through a handler.
 */
namespace CarpaServer.Service.Proxy {
    using System.Collections.Generic;
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class FuPriceConfigServiceProxy : Carpa.Net.PageServiceProxy {
        
        public FuPriceConfigServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.FuPriceConfigService.ajax") {
        }
        
        /// <summary>
        /// Removal sends a single IHashObject under the key data, and the int result goes to
        /// onSuccess.
        /// </summary>
        public void RemovePriceSettings(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            string[] __paramNames1 = new string[] {
                    "data"};
            object[] __paramValues1 = new object[] {
                    data};
            base.Invoke("RemovePriceSettings", new Carpa.Collections.HashObject(__paramNames1, __paramValues1), onSuccess, null);
        }
        
        /// <summary>
        /// Saving uses the same key, data, but sends a non-generic IList. The server therefore
        /// receives a list under that key rather than one object.
        /// </summary>
        public void SavePriceSettings(System.Collections.IList data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            string[] __paramNames2 = new string[] {
                    "data"};
            object[] __paramValues2 = new object[] {
                    data};
            base.Invoke("SavePriceSettings", new Carpa.Collections.HashObject(__paramNames2, __paramValues2), onSuccess, null);
        }
    }
}
