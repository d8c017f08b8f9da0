/*
 * Proxy for two sync calls that each send one typeids string. saveSyncData passes an IHashObject
 * result to its callback, while delSyncData uses the untyped Invoke and reports no value. Neither
 * has a blocking form.
 */
using Carpa.Collections;

namespace CarpaServer.WMS.BaseSync.Proxy
{
    public class WmsEmployeeServiceProxy : Carpa.Net.PageServiceProxy
    {
        public WmsEmployeeServiceProxy() : base("CarpaServer/CarpaServer.WMS.BaseSync.WmsEmployeeService.ajax") { }
        /// <summary>
        /// The ids go as a single string, not a list, under the key typeids.
        /// </summary>
        public void saveSyncData(string typeids, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string m = "saveSyncData";
            string[] n = new string[1];
            n[0] = "typeids";
            object[] p = new object[1];
            p[0] = typeids;
            base.Invoke<IHashObject>(m, new HashObject(n, p), onSuccess);
        }
        public void delSyncData(string typeids, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            string m = "delSyncData";
            string[] n = new string[1];
            n[0] = "typeids";
            object[] p = new object[1];
            p[0] = typeids;
            base.Invoke(m, new HashObject(n, p), onSuccess);
        }
    }
}
