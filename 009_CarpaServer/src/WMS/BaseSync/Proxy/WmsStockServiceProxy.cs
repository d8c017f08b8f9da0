/*
 * Client proxy for the WmsStockService ajax endpoint. It sends a typeids string to save or delete
 * sync data, and it can start a goods stock sync with no arguments. Every call reports back
 * through an onSuccess callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.WMS.BaseSync.Proxy {
    public class WmsStockServiceProxy : PageServiceProxy {
        public WmsStockServiceProxy() : base("CarpaServer/CarpaServer.WMS.BaseSync.WmsStockService.ajax") {}

        public void saveSyncData(string typeids, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke("saveSyncData", new HashObject(new string[] { "typeids" }, new object[] { typeids }), onSuccess, null);
        }

        /// <summary>
        /// Unlike saveSyncData, this call takes a non-generic handler, so no result value reaches
        /// it.
        /// </summary>
        public void delSyncData(string typeids, WebServiceSucceedEventHandler onSuccess) {
            this.Invoke("delSyncData", new HashObject(new string[] { "typeids" }, new object[] { typeids }), onSuccess, null);
        }

        public void syncGoodsStocksData(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke("syncGoodsStocksData", new HashObject(),onSuccess,null);
        }
    }
}
