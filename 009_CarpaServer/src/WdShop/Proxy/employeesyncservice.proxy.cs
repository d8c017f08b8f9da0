/*
 * Proxy for CarpaServer.WdShop.EmployeeSyncService.ajax with DoSyncService and DoDeleteService.
 * Each sends one typesid string under the key typesid and passes a bool to onSuccess.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.WdShop.Proxy {
    public class EmployeeSyncServiceProxy : PageServiceProxy {
        public EmployeeSyncServiceProxy()
			: base("CarpaServer/CarpaServer.WdShop.EmployeeSyncService.ajax") {
        }

        public void DoSyncService(string typesid, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke("DoSyncService", new HashObject(new string[]{"typesid"}, new object[]{typesid}), onSuccess, null);
        }

        /// <summary>
        /// Has the same argument shape as DoSyncService; only the server method name differs.
        /// </summary>
        public void DoDeleteService(string typesid, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke("DoDeleteService", new HashObject(new string[]{"typesid"}, new object[]{typesid}), onSuccess, null);
        }
    }
}
