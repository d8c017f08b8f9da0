namespace CarpaServer.Tray.Proxy {
    public class ModflyAccountServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// The base constructor receives the service address, and every call made through this
        /// instance goes to that one ".ajax" path. Changing the string redirects all methods below
        /// at once.
        /// </summary>
        public ModflyAccountServiceProxy() : 
                base("CarpaServer/CarpaServer.Tray.ModflyAccountService.ajax") {
        }
        
        /// <summary>
        /// Asynchronous form that delivers the IHashObject reply to onSuccess instead of returning
        /// it. The fourth Invoke argument is passed as null here and in every other callback
        /// overload in this document.
        /// </summary>
        public void CheckIsChangeDigit(Carpa.Collections.IHashObject pdata, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // This string is what selects the remote operation, so it must match the server-side
            // method name exactly. Renaming the C# method does not affect the call, but editing
            // this string changes which server method runs.
            string methodName = "CheckIsChangeDigit";
            // These are the wire names of the arguments. The values array below lists values in
            // the same order as the names, so adding a parameter means appending to both arrays at
            // the same position.
            string[] parameters = new string[] {
                    "pdata"};
            object[] values = new object[] {
                    pdata};
            // The generic Invoke<T> fixes the type the reply is read as. Here that is IHashObject,
            // and it must agree with what the server sends back.
            base.Invoke<Carpa.Collections.IHashObject>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Blocking twin of the overload above: it uses the same method name and packing, but
        /// Invoke hands the reply straight back to the caller. When the server signature changes,
        /// both overloads need the same edit.
        /// </summary>
        public Carpa.Collections.IHashObject CheckIsChangeDigit(Carpa.Collections.IHashObject pdata) {
            string methodName = "CheckIsChangeDigit";
            string[] parameters = new string[] {
                    "pdata"};
            object[] values = new object[] {
                    pdata};
            return base.Invoke<Carpa.Collections.IHashObject>(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
        
        /// <summary>
        /// The reply is typed as bool. The request key here is "data" rather than "pdata", so
        /// callers cannot assume one key name across this proxy.
        /// </summary>
        public void GetIsHaveAcPeriod(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "GetIsHaveAcPeriod";
            string[] parameters = new string[] {
                    "data"};
            object[] values = new object[] {
                    data};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Synchronous counterpart of the async overload above, returning the bool reply.
        /// </summary>
        public bool GetIsHaveAcPeriod(Carpa.Collections.IHashObject data) {
            string methodName = "GetIsHaveAcPeriod";
            string[] parameters = new string[] {
                    "data"};
            object[] values = new object[] {
                    data};
            return base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
        
        /// <summary>
        /// Sends pdata under the key "pdata". The two ModflyAccount overloads differ only in
        /// whether the bool reply goes to onSuccess or is returned.
        /// </summary>
        public void ModflyAccount(Carpa.Collections.IHashObject pdata, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "ModflyAccount";
            string[] parameters = new string[] {
                    "pdata"};
            object[] values = new object[] {
                    pdata};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        public bool ModflyAccount(Carpa.Collections.IHashObject pdata) {
            string methodName = "ModflyAccount";
            string[] parameters = new string[] {
                    "pdata"};
            object[] values = new object[] {
                    pdata};
            return base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
        
        /// <summary>
        /// Two arguments travel in one HashObject. It uses the non-generic Invoke and handler, so
        /// no typed result is read back, and this class has no blocking version of SaveModfly.
        /// </summary>
        public void SaveModfly(Carpa.Collections.IHashObject db, Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            string methodName = "SaveModfly";
            // The first name pairs with the first value and the second with the second. Reordering
            // only one of the two arrays would send db under "data" and data under "db".
            string[] parameters = new string[] {
                    "db",
                    "data"};
            object[] values = new object[] {
                    db,
                    data};
            base.Invoke(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Non-generic Invoke and handler: the caller is told only that the call finished, with no
        /// typed result.
        /// </summary>
        public void SaveCorp(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            string methodName = "SaveCorp";
            string[] parameters = new string[] {
                    "data"};
            object[] values = new object[] {
                    data};
            base.Invoke(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Blocking form with no return value: the call returns nothing to the caller once Invoke
        /// completes.
        /// </summary>
        public void SaveCorp(Carpa.Collections.IHashObject data) {
            string methodName = "SaveCorp";
            string[] parameters = new string[] {
                    "data"};
            object[] values = new object[] {
                    data};
            base.Invoke(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
        
        /// <summary>
        /// Only an asynchronous form exists for this call. The reply is read as int, and the
        /// argument is a plain string sent under "database".
        /// </summary>
        public void CheckPeriod(string database, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            string methodName = "CheckPeriod";
            string[] parameters = new string[] {
                    "database"};
            object[] values = new object[] {
                    database};
            base.Invoke<int>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Uses the same two-argument packing as SaveModfly, with names "db" then "data". Unlike
        /// SaveModfly, it has both an async and a blocking overload.
        /// </summary>
        public void SaveSysData(Carpa.Collections.IHashObject db, Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            string methodName = "SaveSysData";
            string[] parameters = new string[] {
                    "db",
                    "data"};
            object[] values = new object[] {
                    db,
                    data};
            base.Invoke(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Blocking version that returns nothing, so the caller learns of completion only when
        /// Invoke returns.
        /// </summary>
        public void SaveSysData(Carpa.Collections.IHashObject db, Carpa.Collections.IHashObject data) {
            string methodName = "SaveSysData";
            string[] parameters = new string[] {
                    "db",
                    "data"};
            object[] values = new object[] {
                    db,
                    data};
            base.Invoke(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
        
        /// <summary>
        /// The bool reply is delivered to onSuccess, and the request key is "pdata".
        /// </summary>
        public void ExistAccount(Carpa.Collections.IHashObject pdata, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "ExistAccount";
            string[] parameters = new string[] {
                    "pdata"};
            object[] values = new object[] {
                    pdata};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Synchronous form returning the bool reply directly.
        /// </summary>
        public bool ExistAccount(Carpa.Collections.IHashObject pdata) {
            string methodName = "ExistAccount";
            string[] parameters = new string[] {
                    "pdata"};
            object[] values = new object[] {
                    pdata};
            return base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
        
        /// <summary>
        /// Takes a bare string rather than a HashObject. It is still wrapped in a HashObject under
        /// the key "dbname" before sending, as every argument in this document is.
        /// </summary>
        public void AllAccountInit(string dbname, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "AllAccountInit";
            string[] parameters = new string[] {
                    "dbname"};
            object[] values = new object[] {
                    dbname};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Blocking form of AllAccountInit that returns the bool reply.
        /// </summary>
        public bool AllAccountInit(string dbname) {
            string methodName = "AllAccountInit";
            string[] parameters = new string[] {
                    "dbname"};
            object[] values = new object[] {
                    dbname};
            return base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
    }
}
namespace CarpaServer.Tray.Proxy {
    /// <summary>
    /// Stub for DataBaseCleanService, following the same pack-and-Invoke pattern against the
    /// address given to the base constructor.
    /// </summary>
    public class DataBaseCleanServiceProxy : Carpa.Net.PageServiceProxy {
        public DataBaseCleanServiceProxy() : 
                base("CarpaServer/CarpaServer.Tray.DataBaseCleanService.ajax") {
        }
        
        /// <summary>
        /// This call takes no arguments, but an empty HashObject is still passed, so Invoke always
        /// receives an argument map. The reply is read as a non-generic IList, and the caller must
        /// cast its items.
        /// </summary>
        public void getPlan(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("getPlan", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        
        /// <summary>
        /// Blocking form of getPlan that returns the IList directly.
        /// </summary>
        public System.Collections.IList getPlan() {
            return base.Invoke<System.Collections.IList>("getPlan", new Carpa.Collections.HashObject());
        }
        
        /// <summary>
        /// The whole IList is sent as one value under "pdata", not item by item. Its reply is a
        /// bool.
        /// </summary>
        public void delPlan(System.Collections.IList pdata, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "delPlan";
            string[] parameters = new string[] {
                    "pdata"};
            object[] values = new object[] {
                    pdata};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Synchronous delPlan returning the bool reply. Its name differs from RemovePlan below
        /// only on the server side, through the method-name string.
        /// </summary>
        public bool delPlan(System.Collections.IList pdata) {
            string methodName = "delPlan";
            string[] parameters = new string[] {
                    "pdata"};
            object[] values = new object[] {
                    pdata};
            return base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
        
        /// <summary>
        /// The argument key is "tdata". As with every key in this document, it has to match the
        /// parameter name the server expects.
        /// </summary>
        public void RemovePlan(Carpa.Collections.IHashObject tdata, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "RemovePlan";
            string[] parameters = new string[] {
                    "tdata"};
            object[] values = new object[] {
                    tdata};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Blocking form of RemovePlan returning bool.
        /// </summary>
        public bool RemovePlan(Carpa.Collections.IHashObject tdata) {
            string methodName = "RemovePlan";
            string[] parameters = new string[] {
                    "tdata"};
            object[] values = new object[] {
                    tdata};
            return base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
    }
}
namespace CarpaServer.Test.Proxy {
    /// <summary>
    /// Declares only the endpoint address and adds no methods, so callers can use only what
    /// PageServiceProxy itself exposes.
    /// </summary>
    public class WebOfficeServiceProxy : Carpa.Net.PageServiceProxy {
        public WebOfficeServiceProxy() : 
                base("CarpaServer/CarpaServer.Test.WebOfficeService.ajax") {
        }
    }
}
namespace CarpaServer.Test.DIYsys.Proxy {
    /// <summary>
    /// This class defines one method, and it exists only in asynchronous form.
    /// </summary>
    public class DiySysBgApointedGoodsServiceProxy : Carpa.Net.PageServiceProxy {
        public DiySysBgApointedGoodsServiceProxy() : 
                base("CarpaServer/CarpaServer.Test.DIYsys.DiySysBgApointedGoodsService.ajax") {
        }
        
        /// <summary>
        /// Sends hash under the key "hash" and passes the bool reply to onSuccess.
        /// </summary>
        public void SaveApointGoods(Carpa.Collections.IHashObject hash, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "SaveApointGoods";
            string[] parameters = new string[] {
                    "hash"};
            object[] values = new object[] {
                    hash};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
    }
    /// <summary>
    /// Address-only proxy with no methods of its own.
    /// </summary>
    public class DiyPtypeQueryResultServiceProxy : Carpa.Net.PageServiceProxy {
        public DiyPtypeQueryResultServiceProxy() : 
                base("CarpaServer/CarpaServer.Test.DIYsys.DiyPtypeQueryResultService.ajax") {
        }
    }
}
namespace CarpaServer.Stock.Proxy {
    /// <summary>
    /// Both calls in this class take no arguments and read the reply as a string.
    /// </summary>
    public class StockDetailInputServiceProxy : Carpa.Net.PageServiceProxy {
        public StockDetailInputServiceProxy() : 
                base("CarpaServer/CarpaServer.Stock.StockDetailInputService.ajax") {
        }
        
        /// <summary>
        /// An empty HashObject stands for "no arguments". The string reply goes to onSuccess.
        /// </summary>
        public void GetLineEtypeList(Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            base.Invoke<string>("GetLineEtypeList", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        
        public string GetLineEtypeList() {
            return base.Invoke<string>("GetLineEtypeList", new Carpa.Collections.HashObject());
        }
        
        /// <summary>
        /// Same shape as GetLineEtypeList; only the method-name string differs, and that string
        /// alone makes the server run a different operation.
        /// </summary>
        public void GetAllEtypeList(Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            base.Invoke<string>("GetAllEtypeList", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        
        /// <summary>
        /// Blocking form returning the string reply.
        /// </summary>
        public string GetAllEtypeList() {
            return base.Invoke<string>("GetAllEtypeList", new Carpa.Collections.HashObject());
        }
    }
}
namespace CarpaServer.Stat.Proxy {
    /// <summary>
    /// Address-only proxy; neither class in this namespace adds methods.
    /// </summary>
    public class StatPtypeSellBackListServiceProxy : Carpa.Net.PageServiceProxy {
        public StatPtypeSellBackListServiceProxy() : 
                base("CarpaServer/CarpaServer.Stat.StatPtypeSellBackListService.ajax") {
        }
    }
    public class BuyBackDetailBaseServiceProxy : Carpa.Net.PageServiceProxy {
        public BuyBackDetailBaseServiceProxy() : 
                base("CarpaServer/CarpaServer.Stat.BuyBackDetailBaseService.ajax") {
        }
    }
}
namespace CarpaServer.Start.Proxy {
    /// <summary>
    /// Stub for V3StartService, whose methods take int, string and IHashObject arguments. All of
    /// them are packed the same way before Invoke.
    /// </summary>
    public class V3StartServiceProxy : Carpa.Net.PageServiceProxy {
        public V3StartServiceProxy() : 
                base("CarpaServer/CarpaServer.Start.V3StartService.ajax") {
        }
        
        /// <summary>
        /// The int flag is boxed into the object array and travels under "flag". The reply is read
        /// as a string.
        /// </summary>
        public void getReportName(int flag, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            string methodName = "getReportName";
            string[] parameters = new string[] {
                    "flag"};
            object[] values = new object[] {
                    flag};
            base.Invoke<string>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        public string getReportName(int flag) {
            string methodName = "getReportName";
            string[] parameters = new string[] {
                    "flag"};
            object[] values = new object[] {
                    flag};
            return base.Invoke<string>(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
        
        /// <summary>
        /// Here "flag" is a string, unlike the int in getReportName. The two methods share a key
        /// name but are separate server calls. This one is async only and non-generic, so no result
        /// comes back.
        /// </summary>
        public void SavePersonFlag(string flag, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            string methodName = "SavePersonFlag";
            string[] parameters = new string[] {
                    "flag"};
            object[] values = new object[] {
                    flag};
            base.Invoke(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Sends limName under "limName" and reads the reply as bool.
        /// </summary>
        public void HasAuthority(string limName, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "HasAuthority";
            string[] parameters = new string[] {
                    "limName"};
            object[] values = new object[] {
                    limName};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Blocking form of HasAuthority returning the bool directly.
        /// </summary>
        public bool HasAuthority(string limName) {
            string methodName = "HasAuthority";
            string[] parameters = new string[] {
                    "limName"};
            object[] values = new object[] {
                    limName};
            return base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
        
        /// <summary>
        /// No arguments, so an empty HashObject is sent. The reply is read as IHashObject.
        /// </summary>
        public void GetMenuPlugInfo(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("GetMenuPlugInfo", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        
        public Carpa.Collections.IHashObject GetMenuPlugInfo() {
            return base.Invoke<Carpa.Collections.IHashObject>("GetMenuPlugInfo", new Carpa.Collections.HashObject());
        }
        
        /// <summary>
        /// Async only and without a result: onSuccess is only told the call completed.
        /// </summary>
        public void AddEventLog(string eventId, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            string methodName = "AddEventLog";
            string[] parameters = new string[] {
                    "eventId"};
            object[] values = new object[] {
                    eventId};
            base.Invoke(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// getCashBank, getSaleTop and getNavArTop share one shape: an IHashObject under
        /// "queryParams" and an IList reply. Only the method-name string tells them apart.
        /// </summary>
        public void getCashBank(Carpa.Collections.IHashObject queryParams, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            string methodName = "getCashBank";
            string[] parameters = new string[] {
                    "queryParams"};
            object[] values = new object[] {
                    queryParams};
            base.Invoke<System.Collections.IList>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        public System.Collections.IList getCashBank(Carpa.Collections.IHashObject queryParams) {
            string methodName = "getCashBank";
            string[] parameters = new string[] {
                    "queryParams"};
            object[] values = new object[] {
                    queryParams};
            return base.Invoke<System.Collections.IList>(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
        
        /// <summary>
        /// Same packing as getCashBank; a different name string selects a different server
        /// operation.
        /// </summary>
        public void getSaleTop(Carpa.Collections.IHashObject queryParams, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            string methodName = "getSaleTop";
            string[] parameters = new string[] {
                    "queryParams"};
            object[] values = new object[] {
                    queryParams};
            base.Invoke<System.Collections.IList>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        public System.Collections.IList getSaleTop(Carpa.Collections.IHashObject queryParams) {
            string methodName = "getSaleTop";
            string[] parameters = new string[] {
                    "queryParams"};
            object[] values = new object[] {
                    queryParams};
            return base.Invoke<System.Collections.IList>(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
        
        /// <summary>
        /// Third call with the "queryParams" shape; it has both async and blocking forms, like the
        /// two above it.
        /// </summary>
        public void getNavArTop(Carpa.Collections.IHashObject queryParams, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            string methodName = "getNavArTop";
            string[] parameters = new string[] {
                    "queryParams"};
            object[] values = new object[] {
                    queryParams};
            base.Invoke<System.Collections.IList>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        public System.Collections.IList getNavArTop(Carpa.Collections.IHashObject queryParams) {
            string methodName = "getNavArTop";
            string[] parameters = new string[] {
                    "queryParams"};
            object[] values = new object[] {
                    queryParams};
            return base.Invoke<System.Collections.IList>(methodName, new Carpa.Collections.HashObject(parameters, values));
        }
    }
}
namespace CarpaServer.Service.Proxy {
    /// <summary>
    /// Address-only proxy; this class and the next add no methods.
    /// </summary>
    public class OpeartorTypeServiceProxy : Carpa.Net.PageServiceProxy {
        public OpeartorTypeServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.OpeartorTypeService.ajax") {
        }
    }
    public class LocalMachineInfoServiceProxy : Carpa.Net.PageServiceProxy {
        public LocalMachineInfoServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.LocalMachineInfoService.ajax") {
        }
    }
    /// <summary>
    /// Every method in this class has only the asynchronous overload, so callers must supply
    /// onSuccess to receive any reply.
    /// </summary>
    public class AccountPeriodCGInsertServiceProxy : Carpa.Net.PageServiceProxy {
        public AccountPeriodCGInsertServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.AccountPeriodCGInsertService.ajax") {
        }
        
        /// <summary>
        /// The IList is sent whole under "list". The reply is read as IHashObject.
        /// </summary>
        public void GetBillData(System.Collections.IList list, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            string methodName = "GetBillData";
            string[] parameters = new string[] {
                    "list"};
            object[] values = new object[] {
                    list};
            base.Invoke<Carpa.Collections.IHashObject>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Sends o under the key "o" and reads the reply as bool.
        /// </summary>
        public void SaveStock(Carpa.Collections.IHashObject o, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "SaveStock";
            string[] parameters = new string[] {
                    "o"};
            object[] values = new object[] {
                    o};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// The int cid is boxed into the object array. The reply is read as IHashObject.
        /// </summary>
        public void GetExchange(int cid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            string methodName = "GetExchange";
            string[] parameters = new string[] {
                    "cid"};
            object[] values = new object[] {
                    cid};
            base.Invoke<Carpa.Collections.IHashObject>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// IsHasData and IsHasStockData both send one IHashObject under "o" with a bool reply. Only
        /// their method-name strings differ.
        /// </summary>
        public void IsHasData(Carpa.Collections.IHashObject o, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "IsHasData";
            string[] parameters = new string[] {
                    "o"};
            object[] values = new object[] {
                    o};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        public void IsHasStockData(Carpa.Collections.IHashObject o, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "IsHasStockData";
            string[] parameters = new string[] {
                    "o"};
            object[] values = new object[] {
                    o};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// The argument key here is "par", not "o". The reply is bool.
        /// </summary>
        public void SaveNull(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "SaveNull";
            string[] parameters = new string[] {
                    "par"};
            object[] values = new object[] {
                    par};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Save uses the same "list" key and IList argument as GetBillData, but reads its reply as
        /// bool.
        /// </summary>
        public void Save(System.Collections.IList list, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "Save";
            string[] parameters = new string[] {
                    "list"};
            object[] values = new object[] {
                    list};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
    }
}
namespace CarpaServer.SalePlan.Proxy {
    /// <summary>
    /// Address-only proxy; this class and the next declare no methods.
    /// </summary>
    public class SalePlanExecuteStatusQueryServiceProxy : Carpa.Net.PageServiceProxy {
        public SalePlanExecuteStatusQueryServiceProxy() : 
                base("CarpaServer/CarpaServer.SalePlan.SalePlanExecuteStatusQueryService.ajax") {
        }
    }
    public class SalePlanEtypeSeletorServiceProxy : Carpa.Net.PageServiceProxy {
        public SalePlanEtypeSeletorServiceProxy() : 
                base("CarpaServer/CarpaServer.SalePlan.SalePlanEtypeSeletorService.ajax") {
        }
    }
    /// <summary>
    /// Unlike most proxies above, this class passes plain strings rather than hash objects, and it
    /// has only asynchronous methods.
    /// </summary>
    public class DtypeSalePlanServiceProxy : Carpa.Net.PageServiceProxy {
        public DtypeSalePlanServiceProxy() : 
                base("CarpaServer/CarpaServer.SalePlan.DtypeSalePlanService.ajax") {
        }
        
        /// <summary>
        /// Three string arguments are listed in the order ifuse, id, fullname in both arrays. A
        /// mismatch in order would send a value under the wrong key. The call is non-generic, so no
        /// result is read.
        /// </summary>
        public void updateIfuse(string ifuse, string id, string fullname, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            string methodName = "updateIfuse";
            string[] parameters = new string[] {
                    "ifuse",
                    "id",
                    "fullname"};
            object[] values = new object[] {
                    ifuse,
                    id,
                    fullname};
            base.Invoke(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Sends id alone and reads the reply as bool.
        /// </summary>
        public void ifexistsPlan(string id, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "ifexistsPlan";
            string[] parameters = new string[] {
                    "id"};
            object[] values = new object[] {
                    id};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Sends id and fullname in that order and returns no result to onSuccess.
        /// </summary>
        public void DelPlan(string id, string fullname, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            string methodName = "DelPlan";
            string[] parameters = new string[] {
                    "id",
                    "fullname"};
            object[] values = new object[] {
                    id,
                    fullname};
            base.Invoke(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
        
        /// <summary>
        /// Uses the same two keys and order as DelPlan, but reads a bool reply.
        /// </summary>
        public void saleplanifused(string id, string fullname, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string methodName = "saleplanifused";
            string[] parameters = new string[] {
                    "id",
                    "fullname"};
            object[] values = new object[] {
                    id,
                    fullname};
            base.Invoke<bool>(methodName, new Carpa.Collections.HashObject(parameters, values), onSuccess, null);
        }
    }
    /// <summary>
    /// Defines one parameterless method, which sends an empty HashObject.
    /// </summary>
    public class BatchCongigAllPlanServiceProxy : Carpa.Net.PageServiceProxy {
        public BatchCongigAllPlanServiceProxy() : 
                base("CarpaServer/CarpaServer.SalePlan.BatchCongigAllPlanService.ajax") {
        }
        
        /// <summary>
        /// The reply is read as an IList and delivered only through onSuccess; there is no blocking
        /// form.
        /// </summary>
        public void databind(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("databind", new Carpa.Collections.HashObject(), onSuccess, null);
        }
    }
}
