/*
 * Proxy for one remote filter call, offered in two forms over the same request. Both build a hash
 * holding par under the key "par" and expect a non-generic IList.
 */
namespace CarpaServer.Common.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class CountDownStypeSelectorServiceProxy : Carpa.Net.PageServiceProxy {
        
        public CountDownStypeSelectorServiceProxy() : 
                base("CarpaServer/CarpaServer.Common.CountDownStypeSelectorService.ajax") {
        }
        
        /// <summary>
        /// Handler form: the list goes to onSuccess, and null is passed as Invoke's last argument.
        /// </summary>
        public void doFilter(IHashObject par, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("doFilter", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}), onSuccess, null);
        }
        
        /// <summary>
        /// Returning form: the list comes straight back from Invoke, with no handler involved.
        /// </summary>
        public System.Collections.IList doFilter(IHashObject par) {
            return base.Invoke<System.Collections.IList>("doFilter", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}));
        }
    }
}
