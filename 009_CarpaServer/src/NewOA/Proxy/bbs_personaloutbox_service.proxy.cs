/*
 * Proxy for CarpaServer.NewOA.BBS_PersonalOutboxService.ajax with a single call, Del.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy {
    public class BBS_PersonalOutboxServiceProxy : PageServiceProxy {
        public BBS_PersonalOutboxServiceProxy()
			: base("CarpaServer/CarpaServer.NewOA.BBS_PersonalOutboxService.ajax") {
        }

        /// <summary>
        /// Sends data under the key data to Del, and onSuccess receives the bool result.
        /// </summary>
        public void Del(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke("Del", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }
    }
}
