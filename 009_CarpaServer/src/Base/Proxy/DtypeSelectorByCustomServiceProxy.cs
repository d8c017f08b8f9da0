/*
 * Offers GetSingleOne on the DtypeSelectorByCustomService ajax endpoint in two overloads: one
 * takes a callback and the other returns the hash object. Both send the string argument under the
 * key "str".
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class DtypeSelectorByCustomServiceProxy : PageServiceProxy {
        public DtypeSelectorByCustomServiceProxy() : base("CarpaServer/CarpaServer.Base.DtypeSelectorByCustomService.ajax") {
        }

        public void GetSingleOne(string str, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string[] names = new string[] { "str" };
            object[] args = new object[] { str };
            base.Invoke<IHashObject>("GetSingleOne", new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Returns the reply directly; the request is built exactly as in the callback overload
        /// above.
        /// </summary>
        public IHashObject GetSingleOne(string str) {
            string[] names = new string[] { "str" };
            object[] args = new object[] { str };
            return base.Invoke<IHashObject>("GetSingleOne", new HashObject(names, args));
        }
    }
}
