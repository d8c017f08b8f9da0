/*
 * Client-side proxies that forward calls to server services at .ajax endpoints, one class per
 * service. Each constructor hands the endpoint path to the PageServiceProxy base. Each method
 * packs its arguments into a HashObject, keyed by the parameter names, and passes that with the
 * remote method name to the base Invoke. Methods that take a WebServiceSucceedEventHandler return
 * nothing and give the typed result to that handler, while their twins without a handler return
 * the value of Invoke directly. The proxy classes declare no fields of their own.
 */
namespace CarpaServer.Tray.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    /// <summary>
    /// Proxy for the register status service, with only a callback form of its one call.
    /// </summary>
    public class RegisterStatusListServiceProxy : PageServiceProxy {
        
        /// <summary>
        /// The path given to the base is built from the application name, the server namespace and
        /// the service class name, plus the .ajax suffix.
        /// </summary>
        public RegisterStatusListServiceProxy() : 
                base("CarpaServer/CarpaServer.Tray.RegisterStatusListService.ajax") {
        }
        
        public void DoVerificaDogInfo(string dogNo, string registerCode, WebServiceSucceedEventHandler<string> onSuccess) {
            // Keys and values are listed in matching order, dogNo then registerCode, so a new
            // argument must go in the same position in both arrays.
            base.Invoke<string>("DoVerificaDogInfo", new HashObject(new string[] {
                        "dogNo",
                        "registerCode"}, new object[] {
                        dogNo,
                        registerCode}), onSuccess);
        }
    }
}
namespace CarpaServer.Stock.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    
    /// <summary>
    /// Proxy for the StockTransportCaoGao service, which covers bill auditing, deletion, voucher
    /// creation and checks. Several calls come as a pair: one overload takes a callback and the
    /// other returns the value.
    /// </summary>
    public class StockTransportCaoGaoServiceProxy : PageServiceProxy {
        
        public StockTransportCaoGaoServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.StockTransportCaoGaoService.ajax") {
        }
        
        /// <summary>
        /// The bill ids go as a single string, nBillIds, and are not a list. The handler receives
        /// an IHashObject.
        /// </summary>
        public void AuditingBill(string nBillIds, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("AuditingBill", new HashObject(new string[] {
                        "nBillIds"}, new object[] {
                        nBillIds}), onSuccess);
        }
        
        /// <summary>
        /// Unlike the string-id methods, billList is an IList and is stored whole as the value of a
        /// single entry.
        /// </summary>
        public void DelBatchBill(IList billList, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("DelBatchBill", new HashObject(new string[] {
                        "billList"}, new object[] {
                        billList}), onSuccess);
        }
        
        /// <summary>
        /// This callback form and the returning overload below send the same method name and key.
        /// Both must change together or the two forms will diverge.
        /// </summary>
        public void CheckCapitalBill(string billids, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("CheckCapitalBill", new HashObject(new string[] {
                        "billids"}, new object[] {
                        billids}), onSuccess);
        }
        
        /// <summary>
        /// Returns the bool from Invoke instead of passing it to a handler.
        /// </summary>
        public bool CheckCapitalBill(string billids) {
            return base.Invoke<bool>("CheckCapitalBill", new HashObject(new string[] {
                        "billids"}, new object[] {
                        billids}));
        }
        
        /// <summary>
        /// The outer HashObject holds one entry, "data", whose value is the caller's whole hash.
        /// The caller's fields are not spread into the outer HashObject.
        /// </summary>
        public void AutoFinishTemplate(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke<IList>("AutoFinishTemplate", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess);
        }
        
        public IList AutoFinishTemplate(IHashObject data) {
            return base.Invoke<IList>("AutoFinishTemplate", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}));
        }
        
        /// <summary>
        /// billtype is an int, so it is boxed into the object array next to the two reference
        /// arguments.
        /// </summary>
        public void BatchCreateVoucher(string billids, int billtype, IHashObject atidObject, WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke<IList>("BatchCreateVoucher", new HashObject(new string[] {
                        "billids",
                        "billtype",
                        "atidObject"}, new object[] {
                        billids,
                        billtype,
                        atidObject}), onSuccess);
        }
        
        /// <summary>
        /// The key here is "billType", while BatchCreateVoucher sends "billtype". Each key follows
        /// its own method's parameter name, so the spellings differ.
        /// </summary>
        public void GetStypeID(string billids, int billType, WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke<IList>("GetStypeID", new HashObject(new string[] {
                        "billids",
                        "billType"}, new object[] {
                        billids,
                        billType}), onSuccess);
        }
        
        public void CheckOnlyHasCostBill(string billids, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("CheckOnlyHasCostBill", new HashObject(new string[] {
                        "billids"}, new object[] {
                        billids}), onSuccess);
        }
        
        public bool CheckOnlyHasCostBill(string billids) {
            return base.Invoke<bool>("CheckOnlyHasCostBill", new HashObject(new string[] {
                        "billids"}, new object[] {
                        billids}));
        }
        
        public void DoRemoveRedBillExits(string ids, WebServiceSucceedEventHandler<string> onSuccess) {
            base.Invoke<string>("DoRemoveRedBillExits", new HashObject(new string[] {
                        "ids"}, new object[] {
                        ids}), onSuccess);
        }
        
        public string DoRemoveRedBillExits(string ids) {
            return base.Invoke<string>("DoRemoveRedBillExits", new HashObject(new string[] {
                        "ids"}, new object[] {
                        ids}));
        }
        
        /// <summary>
        /// The remote method name begins in lower case, matching this C# name, and the string must
        /// stay identical to the server's method name.
        /// </summary>
        public void doDeletedVoucher(string billIds, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("doDeletedVoucher", new HashObject(new string[] {
                        "billIds"}, new object[] {
                        billIds}), onSuccess);
        }
        
        public IHashObject doDeletedVoucher(string billIds) {
            return base.Invoke<IHashObject>("doDeletedVoucher", new HashObject(new string[] {
                        "billIds"}, new object[] {
                        billIds}));
        }
        
        /// <summary>
        /// The handler receives an int result. RedWordAndDelete below uses the same single "data"
        /// wrapping.
        /// </summary>
        public void DeletePassRedBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("DeletePassRedBill", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess);
        }
        
        public void RedWordAndDelete(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("RedWordAndDelete", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess);
        }
    }
    
    /// <summary>
    /// Proxy for the physical inventory config service. Saving goes through one callback method
    /// that reports a bool.
    /// </summary>
    public class PhysicalInventoryConfigServiceProxy : PageServiceProxy {
        
        public PhysicalInventoryConfigServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.PhysicalInventoryConfigService.ajax") {
        }
        
        public void SaveConfig(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("SaveConfig", new HashObject(new string[] {
                        "par"}, new object[] {
                        par}), onSuccess);
        }
    }
}
namespace CarpaServer.Start.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    /// <summary>
    /// Proxy for the V1Start service: an authority check, menu information and event logging.
    /// </summary>
    public class V1StartServiceProxy : PageServiceProxy {
        
        public V1StartServiceProxy() : 
                base("CarpaServer/CarpaServer.Start.V1StartService.ajax") {
        }
        
        /// <summary>
        /// limName is sent under the key "limName". The result is a bool.
        /// </summary>
        public void HasAuthority(string limName, WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("HasAuthority", new HashObject(new string[] {
                        "limName"}, new object[] {
                        limName}), onSuccess);
        }
        
        public bool HasAuthority(string limName) {
            return base.Invoke<bool>("HasAuthority", new HashObject(new string[] {
                        "limName"}, new object[] {
                        limName}));
        }
        
        /// <summary>
        /// No arguments are needed, so an empty HashObject is sent in place of an argument map.
        /// </summary>
        public void GetMenuPlugInfo(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("GetMenuPlugInfo", new HashObject(), onSuccess);
        }
        
        public IHashObject GetMenuPlugInfo() {
            return base.Invoke<IHashObject>("GetMenuPlugInfo", new HashObject());
        }
        
        /// <summary>
        /// Uses the non-generic Invoke and handler, so no result value reaches onSuccess.
        /// </summary>
        public void AddEventLog(string eventId, WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("AddEventLog", new HashObject(new string[] {
                        "eventId"}, new object[] {
                        eventId}), onSuccess);
        }
    }
}
namespace CarpaServer.ShopExchange.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    /// <summary>
    /// Proxy for the Eshop register service. parashash is wrapped as a single entry under its own
    /// name, and the handler receives an IHashObject.
    /// </summary>
    public class EshopRegisterServiceProxy : PageServiceProxy {
        
        public EshopRegisterServiceProxy() : 
                base("CarpaServer/CarpaServer.ShopExchange.EshopRegisterService.ajax") {
        }
        
        public void Register(IHashObject parashash, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("Register", new HashObject(new string[] {
                        "parashash"}, new object[] {
                        parashash}), onSuccess);
        }
    }
}
