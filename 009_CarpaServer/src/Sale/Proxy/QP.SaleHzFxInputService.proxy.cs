/*
 * Proxy for CarpaServer.Sale.SaleHzFxInputService.ajax that exposes a single call, QuerySaleData.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy {
    public class SaleHzFxInputServiceProxy : PageServiceProxy {
        public SaleHzFxInputServiceProxy()
			: base("CarpaServer/CarpaServer.Sale.SaleHzFxInputService.ajax") {
        }

        /// <summary>
        /// Sends obj under the key obj to QuerySaleData, and onSuccess receives an int.
        /// </summary>
        public void QuerySaleData(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke("QuerySaleData", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
        }
    }
}
