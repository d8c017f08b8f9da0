/*
 * Client-side proxy with one remote call, doFilter. It sends a filter object and yields an IList,
 * either through a callback or as a return value.
 */
namespace CarpaServer.Common.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    
    
    public class AcVoucherGroupDSelectorServiceProxy : PageServiceProxy {
        
        public AcVoucherGroupDSelectorServiceProxy() : 
                base("CarpaServer/CarpaServer.Common.AcVoucherGroupDSelectorService.ajax") {
        }
        
        public void doFilter(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess) {
            this.Invoke("doFilter", new string[] {
                        "obj"}, new object[] {
                        obj}, onSuccess);
        }
        
        /// <summary>
        /// Returning form of doFilter; it passes the same name and value arrays as the callback
        /// form.
        /// </summary>
        public IList doFilter(IHashObject obj) {
            return this.Invoke<IList>("doFilter", new string[] {
                        "obj"}, new object[] {
                        obj});
        }
    }
}
