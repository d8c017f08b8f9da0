/*
 * Sends a list through doSave to the Ac_InventoryTypeDetailsListService ajax endpoint and passes
 * the bool reply to a success callback.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    using System.Runtime.CompilerServices;

    public class Ac_InventoryTypeDetailsListServiceProxy : PageServiceProxy {
        public Ac_InventoryTypeDetailsListServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_InventoryTypeDetailsListService.ajax") {
        }

        /// <summary>
        /// Although par is a list, it travels as one argument under "par", not as one argument per
        /// element.
        /// </summary>
        public void doSave(IList par, WebServiceSucceedEventHandler<bool> onSuccess) {
            string[] names = new string[] { "par" };
            object[] args = new object[] { par };
            base.Invoke<bool>("doSave", new HashObject(names, args), onSuccess, null);
        }
    }
}
