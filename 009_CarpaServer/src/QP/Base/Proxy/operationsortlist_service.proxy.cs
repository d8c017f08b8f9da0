/*
 * Proxy for CarpaServer.QP.Base.OperationSortListService.ajax with DelData, which reports an int,
 * and IfHave, which reports a bool for a typeid.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy {
    public class OperationSortListServiceProxy : PageServiceProxy {
        public OperationSortListServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Base.OperationSortListService.ajax") {
        }

        public void DelData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke("DelData", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }

        /// <summary>
        /// Both IfHave overloads send the same single key, typeid; this one passes the result to
        /// onSuccess.
        /// </summary>
        public void IfHave(string typeid, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke("IfHave", new HashObject(new string[]{"typeid"}, new object[]{typeid}), onSuccess, null);
        }

        /// <summary>
        /// Returns the bool from Invoke&lt;bool&gt; directly instead of passing it through a
        /// handler.
        /// </summary>
        public bool IfHave(string typeid) {
            return base.Invoke<bool>("IfHave", new HashObject(new string[]{"typeid"}, new object[]{typeid}));
        }
    }
}
