/*
 * Proxy for PdImportService.ajax that validates a filter string and saves data described by a
 * file-info IHashObject. Validate has both a handler form and a direct bool form. SaveData has
 * only the handler form, which returns an IList.
 */
namespace CarpaServer.Stock.PanDian.Proxy {
    using System.Collections.Generic;
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class PdImportServiceProxy : Carpa.Net.PageServiceProxy {
        
        public PdImportServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.PanDian.PdImportService.ajax") {
        }
        
        /// <summary>
        /// Sends filter as a string under the key filter. The bool result goes to onSuccess.
        /// </summary>
        public void Validate(string filter, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string[] __paramNames1 = new string[] {
                    "filter"};
            object[] __paramValues1 = new object[] {
                    filter};
            base.Invoke("Validate", new Carpa.Collections.HashObject(__paramNames1, __paramValues1), onSuccess, null);
        }
        
        /// <summary>
        /// Direct form that returns Invoke&lt;bool&gt;, giving the caller the result in place
        /// rather than through a handler.
        /// </summary>
        public bool Validate(string filter) {
            string[] __paramNames2 = new string[] {
                    "filter"};
            object[] __paramValues2 = new object[] {
                    filter};
            return base.Invoke<bool>("Validate", new Carpa.Collections.HashObject(__paramNames2, __paramValues2));
        }
        
        /// <summary>
        /// fileInfo travels as one IHashObject under its own key. The reply is a non-generic IList
        /// passed to onSuccess.
        /// </summary>
        public void SaveData(Carpa.Collections.IHashObject fileInfo, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            string[] __paramNames3 = new string[] {
                    "fileInfo"};
            object[] __paramValues3 = new object[] {
                    fileInfo};
            base.Invoke("SaveData", new Carpa.Collections.HashObject(__paramNames3, __paramValues3), onSuccess, null);
        }
    }
}
