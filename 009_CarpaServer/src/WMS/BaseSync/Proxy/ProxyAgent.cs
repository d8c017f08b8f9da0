/*
 * Two client proxies for the WMS BaseSync ajax paths. WmsGtypeService sends a typeids string to
 * saveSyncData or delSyncData, and WmsGoodsStocksService adds no calls of its own.
 */
using System;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.WMS.BaseSync.Proxy
{
    public class WmsGtypeServiceProxy : PageServiceProxy
    {
        public WmsGtypeServiceProxy() : base("CarpaServer/CarpaServer.WMS.BaseSync.WmsGtypeService.ajax") { }

        public void saveSyncData(System.String typeids, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("saveSyncData", new HashObject(new string[] { "typeids" },
                                    new object[] { typeids }), onSuccess);
        }

        /// <summary>
        /// Unlike saveSyncData, this call uses the non-generic handler, so no result hash comes
        /// back to the caller.
        /// </summary>
        public void delSyncData(System.String typeids, WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("delSyncData", new HashObject(new string[] { "typeids" },
                                    new object[] { typeids }), onSuccess);
        }

    }
}

namespace CarpaServer.WMS.BaseSync.Proxy
{
    public class WmsGoodsStocksServiceProxy : PageServiceProxy
    {
        public WmsGoodsStocksServiceProxy() : base("CarpaServer/CarpaServer.WMS.BaseSync.WmsGoodsStocksService.ajax") { }

    }
}
