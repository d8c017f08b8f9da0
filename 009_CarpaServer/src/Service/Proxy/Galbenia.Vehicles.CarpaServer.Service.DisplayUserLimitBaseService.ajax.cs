/*
 * Proxy for DisplayUserLimitBaseService.ajax with a single Save call. The call sends an
 * IHashObject and receives a bool.
 */
namespace CarpaServer.Service.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class DisplayUserLimitBaseServiceProxy : Carpa.Net.PageServiceProxy {
        
        public DisplayUserLimitBaseServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.DisplayUserLimitBaseService.ajax") {
        }
        
        /// <summary>
        /// The whole data object goes under the one key data. The bool arrives only through
        /// onSuccess, because no direct-return overload exists.
        /// </summary>
        public void Save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string[] __paramNames1 = new string[] {
                    "data"};
            object[] __paramValues1 = new object[] {
                    data};
            base.Invoke("Save", new Carpa.Collections.HashObject(__paramNames1, __paramValues1), onSuccess, null);
        }
    }
}
