/*
 * Proxy built on WebServiceProxy, not PageServiceProxy, for CarpaServer.MsgUitls.ajax; both of its
 * calls send an empty argument set.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy {
    public class MsgUitlsProxy : WebServiceProxy {
        public MsgUitlsProxy()
			: base("CarpaServer/CarpaServer.MsgUitls.ajax") {
        }

        /// <summary>
        /// The handler receives an int from GetUserNewMessageCountService.
        /// </summary>
        public void GetUserNewMessageCountService(WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke("GetUserNewMessageCountService", new HashObject(new string[]{}, new object[]{}), onSuccess, null);
        }

        /// <summary>
        /// The handler receives the GetLoginUser result as an IHashObject.
        /// </summary>
        public void GetLoginUser(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke("GetLoginUser", new HashObject(new string[]{}, new object[]{}), onSuccess, null);
        }
    }
}
