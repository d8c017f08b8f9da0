/*
 * Calls QueryCustomColumn and SaveColumnConfig on the CustomColumnConfigService ajax endpoint.
 * Both take a menu name string, and both return results only through success callbacks.
 */
namespace CarpaServer.Common.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    using System.Runtime.CompilerServices;

    public class CustomColumnConfigServiceProxy : PageServiceProxy {
        public CustomColumnConfigServiceProxy() : base("CarpaServer/CarpaServer.Common.CustomColumnConfigService.ajax") {
        }

        /// <summary>
        /// The menu name is the only argument, and the list reply arrives in onSuccess.
        /// </summary>
        public void QueryCustomColumn(string MenuName, WebServiceSucceedEventHandler<IList> onSuccess) {
            string[] names = new string[] { "MenuName" };
            object[] args = new object[] { MenuName };
            base.Invoke<IList>("QueryCustomColumn", new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Sends the hash object and the menu name together as two named arguments in one request;
        /// the bool reply goes to onSuccess.
        /// </summary>
        public void SaveColumnConfig(IHashObject data, string menuname, WebServiceSucceedEventHandler<bool> onSuccess) {
            string[] names = new string[] { "data", "menuname" };
            object[] args = new object[] { data, menuname };
            base.Invoke<bool>("SaveColumnConfig", new HashObject(names, args), onSuccess, null);
        }
    }
}
