/*
 * Extends MoneyBillServiceProxy with five operations on the PayBillService ajax endpoint. Each
 * operation comes as a pair: one overload returns the reply to the caller, and the other hands it
 * to a success callback, with both building the same request. GetBtypeArApTotal and its ByCID
 * variant take separate strings, and the ByCID form adds cid as a third named argument.
 * GetBtypeArAp, GetBtypeArApByCID and GetArApFromBType each take a single hash object under the
 * key "param".
 */
namespace CarpaServer.Vch.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class PayBillServiceProxy : MoneyBillServiceProxy {
        public PayBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.PayBillService.ajax") {
        }

        /// <summary>
        /// btypeid and stypeid are sent under keys of the same names, paired with their values by
        /// position in the two arrays.
        /// </summary>
        public IHashObject GetBtypeArApTotal(string btypeid, string stypeid) {
            string[] names = new string[] { "btypeid", "stypeid" };
            object[] args = new object[] { btypeid, stypeid };
            return base.Invoke<IHashObject>("GetBtypeArApTotal", new HashObject(names, args));
        }

        public void GetBtypeArApTotal(string btypeid, string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string[] names = new string[] { "btypeid", "stypeid" };
            object[] args = new object[] { btypeid, stypeid };
            base.Invoke<IHashObject>("GetBtypeArApTotal", new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// This request differs from GetBtypeArApTotal only in the operation name and the extra
        /// "cid" key sent after btypeid and stypeid.
        /// </summary>
        public IHashObject GetBtypeArApTotalByCID(string btypeid, string stypeid, string cid) {
            string[] names = new string[] { "btypeid", "stypeid", "cid" };
            object[] args = new object[] { btypeid, stypeid, cid };
            return base.Invoke<IHashObject>("GetBtypeArApTotalByCID", new HashObject(names, args));
        }

        public void GetBtypeArApTotalByCID(string btypeid, string stypeid, string cid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string[] names = new string[] { "btypeid", "stypeid", "cid" };
            object[] args = new object[] { btypeid, stypeid, cid };
            base.Invoke<IHashObject>("GetBtypeArApTotalByCID", new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// The reply is typed as decimal, unlike the Total operations and GetArApFromBType, which
        /// return hash objects.
        /// </summary>
        public void GetBtypeArAp(IHashObject param, WebServiceSucceedEventHandler<decimal> onSuccess) {
            string[] names = new string[] { "param" };
            object[] args = new object[] { param };
            base.Invoke<decimal>("GetBtypeArAp", new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Returns the decimal straight to the caller rather than through a callback.
        /// </summary>
        public decimal GetBtypeArAp(IHashObject param) {
            string[] names = new string[] { "param" };
            object[] args = new object[] { param };
            return base.Invoke<decimal>("GetBtypeArAp", new HashObject(names, args));
        }

        public void GetBtypeArApByCID(IHashObject param, WebServiceSucceedEventHandler<decimal> onSuccess) {
            string[] names = new string[] { "param" };
            object[] args = new object[] { param };
            base.Invoke<decimal>("GetBtypeArApByCID", new HashObject(names, args), onSuccess, null);
        }

        public decimal GetBtypeArApByCID(IHashObject param) {
            string[] names = new string[] { "param" };
            object[] args = new object[] { param };
            return base.Invoke<decimal>("GetBtypeArApByCID", new HashObject(names, args));
        }

        /// <summary>
        /// This also sends one hash object under "param", as GetBtypeArAp does, but gets a hash
        /// object back instead of a decimal.
        /// </summary>
        public void GetArApFromBType(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string[] names = new string[] { "param" };
            object[] args = new object[] { param };
            base.Invoke<IHashObject>("GetArApFromBType", new HashObject(names, args), onSuccess, null);
        }

        public IHashObject GetArApFromBType(IHashObject param) {
            string[] names = new string[] { "param" };
            object[] args = new object[] { param };
            return base.Invoke<IHashObject>("GetArApFromBType", new HashObject(names, args));
        }
    }
}
