/*
 * Proxy for CarpaServer.QP.Stat.StockPtypeAnsiService.ajax that exposes a single call, GenData.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy {
    public class StockPtypeAnsiServiceProxy : PageServiceProxy {
        public StockPtypeAnsiServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Stat.StockPtypeAnsiService.ajax") {
        }

        /// <summary>
        /// Sends data under the key data to GenData, and the int result is passed to onSuccess.
        /// </summary>
        public void GenData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke("GenData", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }
    }
}
