/*
 * Proxy for CarpaServer.Belvovel.PtypeRelationService.ajax with three remote calls. DownLoadGoods
 * and DownLoadAndAddGoods each send one data object and report a bool, while AutoRelationPtype
 * sends no arguments.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Belvovel.Proxy {
    public class PtypeRelationServiceProxy : PageServiceProxy {
        public PtypeRelationServiceProxy()
			: base("CarpaServer/CarpaServer.Belvovel.PtypeRelationService.ajax") {
        }

        public void DownLoadGoods(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke("DownLoadGoods", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }

        public void DownLoadAndAddGoods(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke("DownLoadAndAddGoods", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }

        /// <summary>
        /// Passes an empty HashObject, so no parameters are sent; the non-generic handler declares
        /// no typed result.
        /// </summary>
        public void AutoRelationPtype(WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("AutoRelationPtype", new HashObject(new string[]{}, new object[]{}), onSuccess, null);
        }
    }
}
