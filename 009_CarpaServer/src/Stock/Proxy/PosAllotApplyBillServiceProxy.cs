/*
 * Adds server methods for PosAllotApplyBillService on top of GoodsBillServiceProxy, which comes
 * from the Vch proxy namespace and receives this service's path in its constructor. Every method
 * has a handler overload and one that returns Invoke's result. Each packs its arguments into a
 * HashObject under fixed key strings that pair by position with the values.
 */
#pragma warning disable 1591

namespace CarpaServer.Stock.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;
    using CarpaServer.Vch.Proxy;

    /// <summary>
    /// Derives from GoodsBillServiceProxy rather than PageServiceProxy, so members inherited from
    /// that base are also available on this proxy.
    /// </summary>
    public class PosAllotApplyBillServiceProxy : GoodsBillServiceProxy {
        
        public PosAllotApplyBillServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.PosAllotApplyBillService.ajax") {
            }
        
        /// <summary>
        /// The key is "_bill", underscore included, paired with operState; the result is typed as
        /// an IHashObject.
        /// </summary>
        public void SaveBill(IHashObject _bill, int operState, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke<IHashObject>("SaveBill", new HashObject(new string[] {
                        "_bill",
                        "operState"}, new object[] {
                        _bill,
                        operState}), onSuccess, null);
        }
        
        public IHashObject SaveBill(IHashObject _bill, int operState) {
            return this.Invoke<IHashObject>("SaveBill", new HashObject(new string[] {
                        "_bill",
                        "operState"}, new object[] {
                        _bill,
                        operState}));
        }
        
        /// <summary>
        /// Invoke is given the exact string "CheckBillStateCanInvaild" as the method name, so the
        /// C# name and the string are independent and must be changed together.
        /// </summary>
        public void CheckBillStateCanInvaild(int billnumberid, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("CheckBillStateCanInvaild", new HashObject(new string[] {
                        "billnumberid"}, new object[] {
                        billnumberid}), onSuccess, null);
        }
        
        public bool CheckBillStateCanInvaild(int billnumberid) {
            return this.Invoke<bool>("CheckBillStateCanInvaild", new HashObject(new string[] {
                        "billnumberid"}, new object[] {
                        billnumberid}));
        }
        
        /// <summary>
        /// Takes no arguments and sends an empty HashObject.
        /// </summary>
        public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("IfValidateAccount", new HashObject(), onSuccess, null);
        }
        
        public bool IfValidateAccount() {
            return this.Invoke<bool>("IfValidateAccount", new HashObject());
        }
        
        /// <summary>
        /// billcode and billnumberid travel together in one request, and the result is typed as an
        /// IHashObject rather than a bool.
        /// </summary>
        public void CheckReCode(string billcode, int billnumberid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke<IHashObject>("CheckReCode", new HashObject(new string[] {
                        "billcode",
                        "billnumberid"}, new object[] {
                        billcode,
                        billnumberid}), onSuccess, null);
        }
        
        public IHashObject CheckReCode(string billcode, int billnumberid) {
            return this.Invoke<IHashObject>("CheckReCode", new HashObject(new string[] {
                        "billcode",
                        "billnumberid"}, new object[] {
                        billcode,
                        billnumberid}));
        }
    }
}
