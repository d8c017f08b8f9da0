/*
 * Client-side wrapper for the lend-start editing service. The constructor fixes the service
 * address, and each method packs its arguments into a HashObject and hands it to Invoke with the
 * remote method name. Methods taking onSuccess receive the result through that handler. The
 * GetIniKflag overload without a handler returns the value directly.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy {
    public class LendStartEditServiceProxy : PageServiceProxy {

        public LendStartEditServiceProxy()
            : base("CarpaServer/CarpaServer.LendBorrow.LendStartEditService.ajax") {
        }
        
        public void LendStartSave(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("LendStartSave", new HashObject(new string[]{"obj"},new object[]{obj}), onSuccess, null);
        }
        
        public void GetIniKflag(string ktypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("GetIniKflag", new HashObject(new string[]{"ktypeid"},new object[]{ktypeid}), onSuccess, null);
        }
        public bool GetIniKflag(string ktypeid) {
            return Invoke<bool>("GetIniKflag", new HashObject(new string[]{"ktypeid"},new object[]{ktypeid}));
        }
        
        public void NqtyRate(string ptypeid, WebServiceSucceedEventHandler<decimal> onSuccess) {
            Invoke<decimal>("NqtyRate", new HashObject(new string[]{"ptypeid"},new object[]{ptypeid}), onSuccess, null);
        }

    }
}
