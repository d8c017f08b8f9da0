/*
 * Proxy for CarpaServer.QP.Nvip.QpVipCardLxSetService.ajax with three calls, DelLxSet,
 * CheckVipLxRecord and CheckVipLxIsdelete. Each sends one nid string under the key nid and passes
 * an int to onSuccess.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Nvip.Proxy {
    public class QpVipCardLxSetServiceProxy : PageServiceProxy {
        public QpVipCardLxSetServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Nvip.QpVipCardLxSetService.ajax") {
        }

        /// <summary>
        /// Takes nid as a string rather than an int, and the other two calls do the same.
        /// </summary>
        public void DelLxSet(string nid, WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke("DelLxSet", new HashObject(new string[]{"nid"}, new object[]{nid}), onSuccess, null);
        }

        public void CheckVipLxRecord(string nid, WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke("CheckVipLxRecord", new HashObject(new string[]{"nid"}, new object[]{nid}), onSuccess, null);
        }

        public void CheckVipLxIsdelete(string nid, WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke("CheckVipLxIsdelete", new HashObject(new string[]{"nid"}, new object[]{nid}), onSuccess, null);
        }
    }
}
