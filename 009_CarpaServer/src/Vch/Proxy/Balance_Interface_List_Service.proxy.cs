/*
 * Proxy for CarpaServer.Vch.BalanceInterfaceListService.ajax with two calls, DeteBalanceInterface
 * and CreateBalanceInterface. Both send one id string under the key id.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy {
    public class BalanceInterfaceListServiceProxy : PageServiceProxy {
        public BalanceInterfaceListServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.BalanceInterfaceListService.ajax") {
        }

        /// <summary>
        /// Both calls use the non-generic handler, so neither declares a typed result for
        /// onSuccess.
        /// </summary>
        public void DeteBalanceInterface(string id, WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("DeteBalanceInterface", new HashObject(new string[]{"id"}, new object[]{id}), onSuccess, null);
        }

        public void CreateBalanceInterface(string id, WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("CreateBalanceInterface", new HashObject(new string[]{"id"}, new object[]{id}), onSuccess, null);
        }
    }
}
