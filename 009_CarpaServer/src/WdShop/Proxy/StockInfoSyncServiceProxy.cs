/*
 * Targets the WdShop StockInfoSyncService ajax path with four callback-only calls: DoSyncService,
 * DoHandleSyncService, DoSerialSync and DoDeleteService. Each sends the same single string under
 * the key typesid and reports a bool to onSuccess. The four differ only in the server method name
 * passed to Invoke.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WdShop.Proxy
{
    public class StockInfoSyncServiceProxy : PageServiceProxy {
        public StockInfoSyncServiceProxy()
            : base("CarpaServer/CarpaServer.WdShop.StockInfoSyncService.ajax")
        {
        }

        public void DoSyncService(string typesid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // None of these calls returns a value directly, so a caller must act on the result
            // inside onSuccess.
            this.Invoke<bool>("DoSyncService", new HashObject(new string[] { "typesid" }, new object[] { typesid }), onSuccess, null);
        }

        public void DoHandleSyncService(string typesid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("DoHandleSyncService", new HashObject(new string[] { "typesid" }, new object[] { typesid }), onSuccess, null);
        }

        public void DoSerialSync(string typesid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("DoSerialSync", new HashObject(new string[] { "typesid" }, new object[] { typesid }), onSuccess, null);
        }

        public void DoDeleteService(string typesid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("DoDeleteService", new HashObject(new string[] { "typesid" }, new object[] { typesid }), onSuccess, null);
        }

    }
}
