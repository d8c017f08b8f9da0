/*
 * Proxy for a single remote call. SaveData packs fileInfo under the key "fileInfo" and expects a
 * non-generic IList back, delivered through onSuccess rather than returned.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class FixedStockCheckUploadServiceProxy : Carpa.Net.PageServiceProxy {
        
        public FixedStockCheckUploadServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.FixedStockCheckUploadService.ajax") {
        }
        
        public void SaveData(IHashObject fileInfo, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("SaveData", new HashObject(new string[] {
                        "fileInfo"}, new object[] {
                        fileInfo}), onSuccess, null);
        }
    }
}
