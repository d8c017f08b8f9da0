/*
 * Wraps two callback-only calls to the AddCustomPlusItemValueService ajax endpoint. AddData sends
 * four named arguments and gets an int back. GetItemName sends one id and gets back an untyped
 * object.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class AddCustomPlusItemValueServiceProxy : PageServiceProxy {
        public AddCustomPlusItemValueServiceProxy() : base("CarpaServer/CarpaServer.Base.AddCustomPlusItemValueService.ajax") {
        }

        /// <summary>
        /// The four names and four values are paired by position, so reordering one array without
        /// the other would send values under the wrong keys.
        /// </summary>
        public void AddData(string pid, IHashObject tab, string refid, string refdata, WebServiceSucceedEventHandler<int> onSuccess) {
            string[] names = new string[] { "pid", "tab", "refid", "refdata" };
            object[] args = new object[] { pid, tab, refid, refdata };
            base.Invoke<int>("AddData", new HashObject(names, args), onSuccess, null);
        }

        public void GetItemName(string id, WebServiceSucceedEventHandler<object> onSuccess) {
            string[] names = new string[] { "id" };
            object[] args = new object[] { id };
            base.Invoke<object>("GetItemName", new HashObject(names, args), onSuccess, null);
        }
    }
}
