/*
 * Proxy with two callback-only operations that both send a string under the key "typeids".
 * saveSyncData reports an IHashObject, while delSyncData uses the non-generic handler, which
 * carries no typed result.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.WMS.BaseSync.Proxy
{
    public class WmsPtypeServiceProxy : Carpa.Net.PageServiceProxy
    {
        public WmsPtypeServiceProxy()
            : base("CarpaServer/CarpaServer.WMS.BaseSync.WmsPtypeService.ajax")
        { }
        /// <summary>
        /// All ids travel as one string, and this method does not split or check it.
        /// </summary>
        public void saveSyncData(string typeids, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke("saveSyncData", new HashObject(new string[] { "typeids" }, new object[] { typeids }), onSuccess, null);
        }
        public void delSyncData(string typeids, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("delSyncData", new HashObject(new string[] { "typeids" }, new object[] { typeids }), onSuccess, null);
        }
    }
}
