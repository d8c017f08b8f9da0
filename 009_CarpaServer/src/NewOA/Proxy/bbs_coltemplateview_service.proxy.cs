/*
 * Proxy on OAUtilsClientServiceProxy for CarpaServer.NewOA.BBS_ColTemplateViewService.ajax;
 * System.Collections is imported for the IList parameter.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.NewOA.Proxy {
    public class BBS_ColTemplateViewServiceProxy : OAUtilsClientServiceProxy {
        public BBS_ColTemplateViewServiceProxy()
			: base("CarpaServer/CarpaServer.NewOA.BBS_ColTemplateViewService.ajax") {
        }
        /// <summary>
        /// Sends listObj and obj under those keys, in that order, to the server method modifypoewr
        /// and passes the bool result to onSuccess.
        /// </summary>
        public void modifypoewr(IList listObj, IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke("modifypoewr", new HashObject(new string[]{"listObj", "obj"}, new object[]{listObj, obj}), onSuccess, null);
        }
    }
}
