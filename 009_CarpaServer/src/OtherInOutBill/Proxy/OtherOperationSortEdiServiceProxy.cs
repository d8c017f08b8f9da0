/*
 * Client-side proxy whose calls each send a single IHashObject under the parameter name obj. Save
 * and Add report a bool through a callback. Exist yields an int, either through a callback or as
 * the return value.
 */
namespace CarpaServer.OtherInOutBill.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    public class OtherOperationSortEdiServiceProxy : PageServiceProxy {
        
        public OtherOperationSortEdiServiceProxy() : 
                base("CarpaServer/CarpaServer.OtherInOutBill.OtherOperationSortEdiService.ajax") {
        }
        
        public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke("Save", new string[] {
                        "obj"}, new object[] {
                        obj}, onSuccess);
        }
        
        /// <summary>
        /// Differs from Save only in the remote method name it invokes.
        /// </summary>
        public void Add(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke("Add", new string[] {
                        "obj"}, new object[] {
                        obj}, onSuccess);
        }
        
        public void Exist(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess) {
            this.Invoke("Exist", new string[] {
                        "obj"}, new object[] {
                        obj}, onSuccess);
        }
        
        /// <summary>
        /// Returning form of Exist, using the same remote name and parameters as the callback form
        /// above.
        /// </summary>
        public int Exist(IHashObject obj) {
            return this.Invoke<int>("Exist", new string[] {
                        "obj"}, new object[] {
                        obj});
        }
    }
}
