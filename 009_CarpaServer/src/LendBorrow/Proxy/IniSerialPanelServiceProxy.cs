/*
 * Client proxy for the IniSerialPanelService endpoint. Each method puts its argument into a
 * HashObject under the key "param" and forwards it through Invoke, naming the remote method by a
 * literal string.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.LendBorrow.Proxy {
    public class IniSerialPanelServiceProxy : PageServiceProxy {

        public IniSerialPanelServiceProxy()
            : base("CarpaServer/CarpaServer.LendBorrow.IniSerialPanelService.ajax") {
        }

        /// <summary>
        /// The result string reaches the caller only through onSuccess; the method itself returns
        /// nothing.
        /// </summary>
        public void ValidateSerialExists(IHashObject param, WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("ValidateSerialExists", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
        }
        public void ValidateSerialsState32(IHashObject param, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            Invoke<System.Collections.IList>("ValidateSerialsState32", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
        }
        /// <summary>
        /// Makes the same remote call as the overload above, but returns the list that Invoke
        /// yields instead of handing it to a callback.
        /// </summary>
        public System.Collections.IList ValidateSerialsState32(IHashObject param) {
            return Invoke<System.Collections.IList>("ValidateSerialsState32", new HashObject(new string[] { "param" }, new object[] { param }));
        }
        public void GetGoodsInfo(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetGoodsInfo", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
        }
    }
}
