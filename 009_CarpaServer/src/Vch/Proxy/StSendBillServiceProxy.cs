/*
 * Extends GoodsBillServiceProxy with four operations on the StSendBillService ajax endpoint.
 * BuyLoadOrderReGetBillCode and GetDefaultCargoSt each have a callback overload and an overload
 * that returns the reply. getLoadedData and LoadOrderBill are callback-only.
 */
namespace CarpaServer.Vch.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    using System.Runtime.CompilerServices;

    public class StSendBillServiceProxy : GoodsBillServiceProxy {
        public StSendBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.StSendBillService.ajax") {
        }

        public void BuyLoadOrderReGetBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string[] names = new string[] { "bill" };
            object[] args = new object[] { bill };
            base.Invoke<IHashObject>("BuyLoadOrderReGetBillCode", new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Sends the bill under the key "bill" and returns the hash object reply directly instead
        /// of through onSuccess.
        /// </summary>
        public IHashObject BuyLoadOrderReGetBillCode(IHashObject bill) {
            string[] names = new string[] { "bill" };
            object[] args = new object[] { bill };
            return base.Invoke<IHashObject>("BuyLoadOrderReGetBillCode", new HashObject(names, args));
        }

        /// <summary>
        /// The int reply is returned directly; the callback overload below builds the identical
        /// request.
        /// </summary>
        public int GetDefaultCargoSt(string ktypeid) {
            string[] names = new string[] { "ktypeid" };
            object[] args = new object[] { ktypeid };
            return base.Invoke<int>("GetDefaultCargoSt", new HashObject(names, args));
        }

        public void GetDefaultCargoSt(string ktypeid, WebServiceSucceedEventHandler<int> onSuccess) {
            string[] names = new string[] { "ktypeid" };
            object[] args = new object[] { ktypeid };
            base.Invoke<int>("GetDefaultCargoSt", new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Sends an empty HashObject and uses the non-generic Invoke, so onSuccess receives no
        /// typed result.
        /// </summary>
        public void getLoadedData(WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("getLoadedData", new HashObject(), onSuccess, null);
        }

        /// <summary>
        /// The list is sent whole under the key "data", and a list comes back through the callback.
        /// </summary>
        public void LoadOrderBill(IList data, WebServiceSucceedEventHandler<IList> onSuccess) {
            string[] names = new string[] { "data" };
            object[] args = new object[] { data };
            base.Invoke<IList>("LoadOrderBill", new HashObject(names, args), onSuccess, null);
        }
    }
}
