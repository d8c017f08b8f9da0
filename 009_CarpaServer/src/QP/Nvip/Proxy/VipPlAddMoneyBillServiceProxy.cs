/*
 * Proxy built on MoneyBillServiceProxy rather than directly on PageServiceProxy. It hands its own
 * ajax address to that base through the string constructor. Each method builds a HashObject whose
 * keys repeat the parameter names and sends it under a literal method name. LoadBill and
 * GetNewBill exist only in handler form, so their IHashObject arrives through onSuccess. The other
 * calls come in pairs, where the second overload returns the reply directly. The paired overloads
 * build identical requests, so a change to one overload's keys or name has to be mirrored in its
 * partner.
 */
namespace CarpaServer.QP.Nvip.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class VipPlAddMoneyBillServiceProxy : CarpaServer.Vch.Proxy.MoneyBillServiceProxy {
        
        public VipPlAddMoneyBillServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Nvip.VipPlAddMoneyBillService.ajax") {
        }
        
        public void LoadBill(string billnumberId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // billnumberId is sent as a string under the key "billnumberId"; it is not parsed or
            // checked here.
            base.Invoke<IHashObject>("LoadBill", new HashObject(new string[] {
                        "billnumberId"}, new object[] {
                        billnumberId}), onSuccess, null);
        }
        
        public void GetNewBill(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // An empty HashObject is sent, so the request carries no arguments.
            base.Invoke<IHashObject>("GetNewBill", new HashObject(), onSuccess, null);
        }
        
        public void Ifdelete(string btypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
            // The bool reply goes to onSuccess; the overload below returns the same bool directly.
            base.Invoke<bool>("Ifdelete", new HashObject(new string[] {
                        "btypeid"}, new object[] {
                        btypeid}), onSuccess, null);
        }
        
        public bool Ifdelete(string btypeid) {
            return base.Invoke<bool>("Ifdelete", new HashObject(new string[] {
                        "btypeid"}, new object[] {
                        btypeid}));
        }
        
        public void CheckAloneUsebSys(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("CheckAloneUsebSys", new HashObject(), onSuccess, null);
        }
        
        public IHashObject CheckAloneUsebSys() {
            return base.Invoke<IHashObject>("CheckAloneUsebSys", new HashObject());
        }
        
        public void CheckVipCardApplyStype(string vipCardId, string billStypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
            // Both ids are strings, and the key order matches the value order, so "vipCardId"
            // pairs with vipCardId and "billStypeid" with billStypeid.
            base.Invoke<bool>("CheckVipCardApplyStype", new HashObject(new string[] {
                        "vipCardId",
                        "billStypeid"}, new object[] {
                        vipCardId,
                        billStypeid}), onSuccess, null);
        }
        
        public bool CheckVipCardApplyStype(string vipCardId, string billStypeid) {
            return base.Invoke<bool>("CheckVipCardApplyStype", new HashObject(new string[] {
                        "vipCardId",
                        "billStypeid"}, new object[] {
                        vipCardId,
                        billStypeid}));
        }
        
        public void GetPreciseVipCardCode(string vipcardcode, string billstypeid, bool isBlur, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // isBlur is boxed into the object array beside the two strings. Swapping positions in
            // only one array would send each value under the wrong key.
            base.Invoke<IHashObject>("GetPreciseVipCardCode", new HashObject(new string[] {
                        "vipcardcode",
                        "billstypeid",
                        "isBlur"}, new object[] {
                        vipcardcode,
                        billstypeid,
                        isBlur}), onSuccess, null);
        }
        
        public IHashObject GetPreciseVipCardCode(string vipcardcode, string billstypeid, bool isBlur) {
            return base.Invoke<IHashObject>("GetPreciseVipCardCode", new HashObject(new string[] {
                        "vipcardcode",
                        "billstypeid",
                        "isBlur"}, new object[] {
                        vipcardcode,
                        billstypeid,
                        isBlur}));
        }
        
        public void SearchAtype(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The caller's param hash is nested as a single value under "param" rather than merged
            // into the request.
            base.Invoke<IHashObject>("SearchAtype", new HashObject(new string[] {
                        "param"}, new object[] {
                        param}), onSuccess, null);
        }
        
        public IHashObject SearchAtype(IHashObject param) {
            return base.Invoke<IHashObject>("SearchAtype", new HashObject(new string[] {
                        "param"}, new object[] {
                        param}));
        }
        
        public void GetDepartment(string etypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // etypeid is the only argument, and the IHashObject reply goes to onSuccess.
            base.Invoke<IHashObject>("GetDepartment", new HashObject(new string[] {
                        "etypeid"}, new object[] {
                        etypeid}), onSuccess, null);
        }
        
        public IHashObject GetDepartment(string etypeid) {
            return base.Invoke<IHashObject>("GetDepartment", new HashObject(new string[] {
                        "etypeid"}, new object[] {
                        etypeid}));
        }
    }
}
