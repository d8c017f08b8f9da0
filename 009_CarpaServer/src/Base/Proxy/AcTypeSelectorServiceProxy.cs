/*
 * Exposes GetSearchDataIdenty on the AcTypeSelectorService ajax endpoint in two forms. One form
 * hands the hash object reply to a success callback, and the other returns it to the caller. Both
 * forms send the argument under the key "par".
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class AcTypeSelectorServiceProxy : PageServiceProxy {
        public AcTypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Base.AcTypeSelectorService.ajax") {
        }

        public void GetSearchDataIdenty(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string[] names = new string[] { "par" };
            object[] args = new object[] { par };
            base.Invoke<IHashObject>("GetSearchDataIdenty", new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// The request is the same as in the callback overload; only the delivery of the result
        /// differs.
        /// </summary>
        public IHashObject GetSearchDataIdenty(IHashObject par) {
            string[] names = new string[] { "par" };
            object[] args = new object[] { par };
            return base.Invoke<IHashObject>("GetSearchDataIdenty", new HashObject(names, args));
        }
    }
}
