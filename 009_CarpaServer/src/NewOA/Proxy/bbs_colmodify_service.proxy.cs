/*
 * Proxy for CarpaServer.NewOA.BBS_ColModifyService.ajax, built on OAUtilsClientServiceProxy rather
 * than PageServiceProxy.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy {
    public class BBS_ColModifyServiceProxy : OAUtilsClientServiceProxy {
        public BBS_ColModifyServiceProxy()
			: base("CarpaServer/CarpaServer.NewOA.BBS_ColModifyService.ajax") {
        }

        /// <summary>
        /// Sends hash under the key hash to ModifyCatalog; the non-generic handler declares no
        /// typed result.
        /// </summary>
        public void ModifyCatalog(IHashObject hash, WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("ModifyCatalog", new HashObject(new string[]{"hash"}, new object[]{hash}), onSuccess, null);
        }
    }
}
