/*
 * Proxy for two remote calls that both use the non-generic Invoke, so no typed reply reaches the
 * caller. SaveUserConfigData sends five strings. DoSaveInput sends one hash, either with a success
 * handler or without one.
 */
namespace CarpaServer.QP.Stat.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class ImportBuyBillServiceProxy : Carpa.Net.PageServiceProxy {
        
        public ImportBuyBillServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Stat.ImportBuyBillService.ajax") {
        }
        
        public void SaveUserConfigData(string url, string loadbilltype, string begindate, string loadbillstate, string nflag, WebServiceSucceedEventHandler onSuccess) {
            // begindate is sent as a string exactly as given; no date formatting happens here. The
            // five keys and five values are paired by position.
            base.Invoke("SaveUserConfigData", new HashObject(new string[] {
                        "url",
                        "loadbilltype",
                        "begindate",
                        "loadbillstate",
                        "nflag"}, new object[] {
                        url,
                        loadbilltype,
                        begindate,
                        loadbillstate,
                        nflag}), onSuccess, null);
        }
        
        public void DoSaveInput(IHashObject par, WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("DoSaveInput", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}), onSuccess, null);
        }
        
        public void DoSaveInput(IHashObject par) {
            // This overload passes no handler, so the caller receives neither a value nor a
            // success notification from this method.
            base.Invoke("DoSaveInput", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}));
        }
    }
}
