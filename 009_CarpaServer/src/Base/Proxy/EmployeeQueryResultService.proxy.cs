/*
 * Proxy for CarpaServer.Base.EmployeeQueryResultService.ajax that forwards Save, GetSerVisible and
 * Delete under the same server method names. Each call builds a HashObject whose key array must
 * line up with its value array, position by position.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy {
    public class EmployeeQueryResultServiceProxy : PageServiceProxy {
        public EmployeeQueryResultServiceProxy()
			: base("CarpaServer/CarpaServer.Base.EmployeeQueryResultService.ajax") {
        }

        public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke("Save", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
        }

        public void GetSerVisible(WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke("GetSerVisible", new HashObject(new string[]{}, new object[]{}), onSuccess, null);
        }

        /// <summary>
        /// Makes the same call as the handler overload with an empty argument set, but returns the
        /// bool from Invoke&lt;bool&gt; straight to the caller.
        /// </summary>
        public bool GetSerVisible() {
            return base.Invoke<bool>("GetSerVisible", new HashObject(new string[]{}, new object[]{}));
        }

        public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke("Delete", new HashObject(new string[]{"obj", "pagerId"}, new object[]{obj, pagerId}), onSuccess, null);
        }
    }
}
