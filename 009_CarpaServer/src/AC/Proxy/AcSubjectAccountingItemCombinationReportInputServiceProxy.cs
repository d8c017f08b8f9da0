/*
 * Calls two operations on the AcSubjectAccountingItemCombinationReportInputService ajax endpoint.
 * Each operation has two forms: one hands the reply to a success callback, and the other returns
 * it to the caller. In both forms the single argument is packed under the key "par" into a
 * HashObject and passed, with the operation name, to the inherited Invoke.
 */
namespace CarpaServer.AC.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class AcSubjectAccountingItemCombinationReportInputServiceProxy : PageServiceProxy {
        /// <summary>
        /// The path given to the base constructor names the endpoint behind every operation below.
        /// </summary>
        public AcSubjectAccountingItemCombinationReportInputServiceProxy() : base("CarpaServer/CarpaServer.AC.AcSubjectAccountingItemCombinationReportInputService.ajax") {
        }

        /// <summary>
        /// This overload returns nothing; the hash object reply reaches onSuccess instead.
        /// </summary>
        public void GetAtypeMaxCount(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string[] names = new string[] { "par" };
            object[] args = new object[] { par };
            base.Invoke<IHashObject>("GetAtypeMaxCount", new HashObject(names, args), onSuccess, null);
        }

        public IHashObject GetAtypeMaxCount(IHashObject par) {
            string[] names = new string[] { "par" };
            object[] args = new object[] { par };
            return base.Invoke<IHashObject>("GetAtypeMaxCount", new HashObject(names, args));
        }

        public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string[] names = new string[] { "par" };
            object[] args = new object[] { par };
            base.Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(names, args), onSuccess, null);
        }

        public IHashObject GetFyearOrFperiod(IHashObject par) {
            string[] names = new string[] { "par" };
            object[] args = new object[] { par };
            return base.Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(names, args));
        }
    }
}
