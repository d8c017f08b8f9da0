/*
 * Proxy bound to the StockCheckUploadService ajax address, exposing SaveData, whose list result
 * reaches the caller through a callback.
 */
namespace CarpaServer.Stock.Proxy
{
    using System.Collections;
    using System.Collections.Generic;
    using Carpa.Collections;
    using Carpa.Net;
    
    public class StockCheckUploadServiceProxy: PageServiceProxy
    {
        public StockCheckUploadServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.StockCheckUploadService.ajax")
        {
        }
        
        public void SaveData(IHashObject fileInfo, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // Wraps fileInfo under the key "fileInfo" and passes null as the last Invoke argument.
            this.Invoke<IList>("SaveData", new HashObject(new string[] {
                            "fileInfo"}, new object[] {
                            fileInfo}), onSuccess, null);
        }
    }
}
