/*
 * Proxy for vch.Retail.RetailAtype_EditService.ajax offering get, save and delete calls. Each call
 * sends one IHashObject under the capitalised key Params. Every call has both a handler form and a
 * direct form. Get yields an IHashObject, while save and delete yield a bool.
 */
namespace CarpaServer.vch.Retail.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class RetailAtype_EditServiceProxy : Carpa.Net.PageServiceProxy {
        
        public RetailAtype_EditServiceProxy() : 
                base("CarpaServer/CarpaServer.vch.Retail.RetailAtype_EditService.ajax") {
        }
        
        /// <summary>
        /// The IHashObject result is handed to onSuccess.
        /// </summary>
        public void GetRetailAtype(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            string[] __paramNames1 = new string[] {
                    "Params"};
            object[] __paramValues1 = new object[] {
                    Params};
            base.Invoke("GetRetailAtype", new Carpa.Collections.HashObject(__paramNames1, __paramValues1), onSuccess, null);
        }
        
        /// <summary>
        /// Direct form that returns the IHashObject from Invoke&lt;IHashObject&gt; rather than
        /// through a handler.
        /// </summary>
        public Carpa.Collections.IHashObject GetRetailAtype(Carpa.Collections.IHashObject Params) {
            string[] __paramNames2 = new string[] {
                    "Params"};
            object[] __paramValues2 = new object[] {
                    Params};
            return base.Invoke<Carpa.Collections.IHashObject>("GetRetailAtype", new Carpa.Collections.HashObject(__paramNames2, __paramValues2));
        }
        
        /// <summary>
        /// Save reports its bool result through onSuccess.
        /// </summary>
        public void SaveRetailAtype(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string[] __paramNames3 = new string[] {
                    "Params"};
            object[] __paramValues3 = new object[] {
                    Params};
            base.Invoke("SaveRetailAtype", new Carpa.Collections.HashObject(__paramNames3, __paramValues3), onSuccess, null);
        }
        
        /// <summary>
        /// Direct save form that returns Invoke&lt;bool&gt; to the caller.
        /// </summary>
        public bool SaveRetailAtype(Carpa.Collections.IHashObject Params) {
            string[] __paramNames4 = new string[] {
                    "Params"};
            object[] __paramValues4 = new object[] {
                    Params};
            return base.Invoke<bool>("SaveRetailAtype", new Carpa.Collections.HashObject(__paramNames4, __paramValues4));
        }
        
        /// <summary>
        /// Delete sends the same Params key and reports a bool through onSuccess.
        /// </summary>
        public void DeleteRetailAtype(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string[] __paramNames5 = new string[] {
                    "Params"};
            object[] __paramValues5 = new object[] {
                    Params};
            base.Invoke("DeleteRetailAtype", new Carpa.Collections.HashObject(__paramNames5, __paramValues5), onSuccess, null);
        }
        
        /// <summary>
        /// Direct delete form that returns the bool from Invoke&lt;bool&gt;.
        /// </summary>
        public bool DeleteRetailAtype(Carpa.Collections.IHashObject Params) {
            string[] __paramNames6 = new string[] {
                    "Params"};
            object[] __paramValues6 = new object[] {
                    Params};
            return base.Invoke<bool>("DeleteRetailAtype", new Carpa.Collections.HashObject(__paramNames6, __paramValues6));
        }
    }
}
