/*
 * Sends a list to the AuditingTemplateBatchSelectService ajax endpoint through UpdateBillIndexAtid
 * and passes the bool reply to a success callback.
 */
namespace CarpaServer.AC.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    using System.Runtime.CompilerServices;

    public class AuditingTemplateBatchSelectServiceProxy : PageServiceProxy {
        public AuditingTemplateBatchSelectServiceProxy() : base("CarpaServer/CarpaServer.AC.AuditingTemplateBatchSelectService.ajax") {
        }

        /// <summary>
        /// The whole list goes as a single argument under the key "data".
        /// </summary>
        public void UpdateBillIndexAtid(IList data, WebServiceSucceedEventHandler<bool> onSuccess) {
            string[] names = new string[] { "data" };
            object[] args = new object[] { data };
            base.Invoke<bool>("UpdateBillIndexAtid", new HashObject(names, args), onSuccess, null);
        }
    }
}
