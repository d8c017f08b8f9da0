/*
 * Selector proxy on QP_Selector_ServiceProxy for CarpaServer.QP.Base.RATypeSelectorService.ajax
 * that adds Query in a handler form and a returning form.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy {
    public class RATypeSelectorServiceProxy : QP_Selector_ServiceProxy {
        public RATypeSelectorServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Base.RATypeSelectorService.ajax") {
        }

        public void Query(IHashObject info, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke("Query", new HashObject(new string[]{"info"}, new object[]{info}), onSuccess, null);
        }

        /// <summary>
        /// Sends info under the key info and returns the IHashObject from
        /// Invoke&lt;IHashObject&gt;.
        /// </summary>
        public IHashObject Query(IHashObject info) {
            return base.Invoke<IHashObject>("Query", new HashObject(new string[]{"info"}, new object[]{info}));
        }
    }
}
