/*
 * Proxy for CarpaServer.Common.ShowPmPriceInfoService.ajax that exposes a single call,
 * SavePTypeInfo.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy {
    public class ShowPmPriceInfoServiceProxy : PageServiceProxy {
        public ShowPmPriceInfoServiceProxy()
			: base("CarpaServer/CarpaServer.Common.ShowPmPriceInfoService.ajax") {
        }

        /// <summary>
        /// Sends obj under the key obj to SavePTypeInfo, and the int result is passed to onSuccess.
        /// </summary>
        public void SavePTypeInfo(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke("SavePTypeInfo", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
        }
    }
}
