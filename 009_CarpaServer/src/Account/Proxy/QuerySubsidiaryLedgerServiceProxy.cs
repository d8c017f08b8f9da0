/*
 * Forwards QuerySubsidiaryLedgerService server methods by name, each call wrapping its arguments
 * in a HashObject under fixed key strings before calling Invoke. GetFyearOrFperiod, IsSelfVerify
 * and IsBeyondDate come in pairs: one overload takes an onSuccess handler and returns nothing, the
 * other returns Invoke's typed result. GetCurrentPeroidDate has only the handler form. Invoke sees
 * only the key strings and values, not the C# parameter names.
 */
#pragma warning disable 1591

namespace CarpaServer.Account.Proxy {
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class QuerySubsidiaryLedgerServiceProxy : PageServiceProxy {
        
        public QuerySubsidiaryLedgerServiceProxy() : 
                base("CarpaServer/CarpaServer.Account.QuerySubsidiaryLedgerService.ajax") {
            }
        
        /// <summary>
        /// par is nested whole as the single value under the key "par", so the request carries one
        /// entry whatever par holds.
        /// </summary>
        public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}), onSuccess, null);
        }
        
        /// <summary>
        /// Sends the same request as the handler overload, but the IHashObject comes back as the
        /// return value.
        /// </summary>
        public IHashObject GetFyearOrFperiod(IHashObject par) {
            return this.Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}));
        }
        
        public void IsSelfVerify(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("IsSelfVerify", new HashObject(new string[] {
                        "stypeid"}, new object[] {
                        stypeid}), onSuccess, null);
        }
        
        /// <summary>
        /// Returns the bool from Invoke directly instead of handing it to a handler.
        /// </summary>
        public bool IsSelfVerify(string stypeid) {
            return this.Invoke<bool>("IsSelfVerify", new HashObject(new string[] {
                        "stypeid"}, new object[] {
                        stypeid}));
        }
        
        /// <summary>
        /// date and fyear travel as plain strings; this proxy does no parsing or format check on
        /// either.
        /// </summary>
        public void IsBeyondDate(string date, string fyear, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("IsBeyondDate", new HashObject(new string[] {
                        "date",
                        "fyear"}, new object[] {
                        date,
                        fyear}), onSuccess, null);
        }
        
        public bool IsBeyondDate(string date, string fyear) {
            return this.Invoke<bool>("IsBeyondDate", new HashObject(new string[] {
                        "date",
                        "fyear"}, new object[] {
                        date,
                        fyear}));
        }
        
        /// <summary>
        /// Only a handler overload exists here, so there is no form that returns the result
        /// directly.
        /// </summary>
        public void GetCurrentPeroidDate(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke<IHashObject>("GetCurrentPeroidDate", new HashObject(new string[] {
                        "stypeid"}, new object[] {
                        stypeid}), onSuccess, null);
        }
    }
}
