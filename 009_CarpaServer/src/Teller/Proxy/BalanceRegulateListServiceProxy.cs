/*
 * Client-side proxy for a balance list page. It loads a bank data source, checks an id with
 * IfNoInit and runs doSearchAtype. GetBankDataSource and IfNoInit each have a callback form and a
 * returning form, while doSearchAtype has only a callback form.
 */
namespace CarpaServer.Teller.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    
    
    public class BalanceRegulateListServiceProxy : PageServiceProxy {
        
        public BalanceRegulateListServiceProxy() : 
                base("CarpaServer/CarpaServer.Teller.BalanceRegulateListService.ajax") {
        }
        
        /// <summary>
        /// Takes no arguments, so an empty HashObject is passed in place of the parameter name and
        /// value arrays.
        /// </summary>
        public void GetBankDataSource(WebServiceSucceedEventHandler<IList> onSuccess) {
            this.Invoke("GetBankDataSource", new HashObject(), onSuccess);
        }
        
        public IList GetBankDataSource() {
            return this.Invoke<IList>("GetBankDataSource", new HashObject());
        }
        
        /// <summary>
        /// bid is sent as an int under the name bid, and the result is a bool.
        /// </summary>
        public void IfNoInit(int bid, WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke("IfNoInit", new string[] {
                        "bid"}, new object[] {
                        bid}, onSuccess);
        }
        
        public bool IfNoInit(int bid) {
            return this.Invoke<bool>("IfNoInit", new string[] {
                        "bid"}, new object[] {
                        bid});
        }
        
        /// <summary>
        /// Sends one IHashObject named par and hands an IHashObject back through the callback.
        /// </summary>
        public void doSearchAtype(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke("doSearchAtype", new string[] {
                        "par"}, new object[] {
                        par}, onSuccess);
        }
    }
}
