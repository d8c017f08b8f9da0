/*
 * Client-side proxies that each bind to one server service and forward calls to it by name. Each
 * constructor hands its base class a path built from the full server type name with an ".ajax"
 * suffix. Each method packs its arguments into a HashObject and calls the inherited Invoke with
 * the server method name. The HashObject pairs a key array with a value array by position.
 * Overloads that take an onSuccess handler deliver the result through that handler and return
 * nothing, while the overloads without one return the result directly.
 */
using Carpa.Net;
using Carpa.Collections;


namespace CarpaServer.Account.Proxy 
{
    /// <summary>
    /// Proxy for the ArApAuditAccountDetail_ptype service. Its methods send bill identifiers and
    /// parameter objects for reconciliation and bill-state checks, and it also saves lists of rows.
    /// </summary>
    public class ArApAuditAccountDetail_ptypeServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The path names the server type in full, so renaming or moving that service means
        /// changing this string to match, or every call from this proxy will target the wrong
        /// endpoint.
        /// </summary>
        public ArApAuditAccountDetail_ptypeServiceProxy() : base("CarpaServer/CarpaServer.Account.ArApAuditAccountDetail_ptypeService.ajax") {}

        /// <summary>
        /// Only a callback form exists here. The single string goes under the key "btypeid", and
        /// the reply arrives as an IHashObject in onSuccess.
        /// </summary>
        public void GetBtypeInfo(string btypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetBtypeInfo", new HashObject(new string[] { "btypeid" }, new object[] { btypeid }), onSuccess);
        }

        /// <summary>
        /// This overload sends the whole caller-built object under one key, "par", and expects a
        /// bool. The two-string overload below uses the same method name but sends the keys
        /// "billnumberid" and "billtype" and expects an int, so the two forms differ in both the
        /// keys sent and the result type.
        /// </summary>
        public void SetReconciliation(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("SetReconciliation", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }

        /// <summary>
        /// Marks one bill (billnumberid, billtype) reconciled; the rows updated, as the report pages'
        /// SetReconciliation (StatTypeBuyDetailBaseServiceProxy).
        /// </summary>
        public int SetReconciliation(string billnumberid, string billtype) {
            return Invoke<int>("SetReconciliation", new HashObject(new string[] { "billnumberid", "billtype" }, new object[] { billnumberid, billtype }));
        }

        /// <summary>
        /// Both checkBillState overloads send the same three keys in the same order. If a key is
        /// renamed in one, rename it in the other so the callback and blocking paths stay
        /// consistent.
        /// </summary>
        public void checkBillState(string billnumberid, string billtype, string state, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("checkBillState", new HashObject(new string[] { "billnumberid", "billtype", "state" }, new object[] { billnumberid, billtype, state }), onSuccess);
        }
        public bool checkBillState(string billnumberid, string billtype, string state) {
            return Invoke<bool>("checkBillState", new HashObject(new string[] { "billnumberid", "billtype", "state" }, new object[] { billnumberid, billtype, state }));
        }

        /// <summary>
        /// Uses the untyped Invoke with a non-generic handler, so no result value reaches the
        /// caller. onSuccess only signals that the call completed.
        /// </summary>
        public void doSave(System.Collections.IList list, WebServiceSucceedEventHandler onSuccess) {
            Invoke("doSave", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess);
        }
        /// <summary>
        /// Blocking form of doSave. It returns nothing, so a caller learns of a problem only
        /// through whatever Invoke itself does on failure.
        /// </summary>
        public void doSave(System.Collections.IList list) {
            Invoke("doSave", new HashObject(new string[] { "list" }, new object[] { list }));
        }

        /// <summary>
        /// The third value travels under the key "id", alongside the bill number and bill type.
        /// Both overloads send the same keys and expect a bool.
        /// </summary>
        public void GetReconciliationState(string billnumberid, string billtype, string id, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("GetReconciliationState", new HashObject(new string[] { "billnumberid", "billtype", "id" }, new object[] { billnumberid, billtype, id }), onSuccess);
        }
        public bool GetReconciliationState(string billnumberid, string billtype, string id) {
            return Invoke<bool>("GetReconciliationState", new HashObject(new string[] { "billnumberid", "billtype", "id" }, new object[] { billnumberid, billtype, id }));
        }
    }
}

namespace CarpaServer.Account.Proxy 
{
    /// <summary>
    /// Adds no methods of its own. Pages that use it reach only the members inherited from
    /// PageServiceProxy, pointed at the AcMulColumn service path.
    /// </summary>
    public class AcMulColumnServiceProxy : PageServiceProxy
    {
        public AcMulColumnServiceProxy() : base("CarpaServer/CarpaServer.Account.AcMulColumnService.ajax") {}
    }
}

namespace CarpaServer.Vch.Proxy 
{
    /// <summary>
    /// Derives from GoodsBillServiceProxy rather than PageServiceProxy and passes its own service
    /// path up through that base constructor.
    /// </summary>
    public class StBackBillServiceProxy : GoodsBillServiceProxy
    {
        public StBackBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.StBackBillService.ajax") {}

        /// <summary>
        /// billType is sent as an int, while the bill number, ktypeid and ids go as strings. Key
        /// names keep the server's spelling "oldBillnumberid", and the method name keeps
        /// "LoadOldGaherBill" as written.
        /// </summary>
        public void LoadOldGaherBill(string oldBillnumberid, int billType, string ktypeid, string ids, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("LoadOldGaherBill", new HashObject(new string[] { "oldBillnumberid", "billType", "ktypeid", "ids" }, new object[] { oldBillnumberid, billType, ktypeid, ids }), onSuccess);
        }
    }
}

namespace CarpaServer.Vch.Proxy 
{
    /// <summary>
    /// Proxy with three alert operations that share one shape: each sends a caller-built object
    /// under the key "obj" and returns an IHashObject through the callback.
    /// </summary>
    public class ResetAlertBaseServiceProxy : PageServiceProxy
    {
        public ResetAlertBaseServiceProxy() : base("CarpaServer/CarpaServer.Vch.ResetAlertBaseService.ajax") {}

        /// <summary>
        /// None of the three alert methods has a blocking overload, so callers must continue their
        /// work inside onSuccess.
        /// </summary>
        public void DelayAlertSave(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("DelayAlertSave", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public void CancelAlertSave(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("CancelAlertSave", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public void ResetAlertSave(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("ResetAlertSave", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
    }
}

namespace CarpaServer.Vch.Proxy 
{
    /// <summary>
    /// Another GoodsBillServiceProxy subclass. Its two lookups pass the filter as an IHashObject
    /// under the key "filterStr".
    /// </summary>
    public class RepairCallBillServiceProxy : GoodsBillServiceProxy
    {
        public RepairCallBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.RepairCallBillService.ajax") {}

        /// <summary>
        /// Despite the key name "filterStr", the value sent is an IHashObject, not a string, and
        /// the result comes back as an untyped IList.
        /// </summary>
        public void GetErrDes(IHashObject filterStr, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            Invoke<System.Collections.IList>("GetErrDes", new HashObject(new string[] { "filterStr" }, new object[] { filterStr }), onSuccess);
        }
        public System.Collections.IList GetErrDes(IHashObject filterStr) {
            return Invoke<System.Collections.IList>("GetErrDes", new HashObject(new string[] { "filterStr" }, new object[] { filterStr }));
        }

        /// <summary>
        /// Same key and argument type as GetErrDes, but the reply is a single IHashObject instead
        /// of a list.
        /// </summary>
        public void GetEtype(IHashObject filterStr, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetEtype", new HashObject(new string[] { "filterStr" }, new object[] { filterStr }), onSuccess);
        }
        public IHashObject GetEtype(IHashObject filterStr) {
            return Invoke<IHashObject>("GetEtype", new HashObject(new string[] { "filterStr" }, new object[] { filterStr }));
        }
    }
}

namespace CarpaServer.Stock.Proxy 
{
    /// <summary>
    /// Constructor-only proxy for the VirtualStockStausLine service path. The name is kept exactly
    /// as the server type is spelled.
    /// </summary>
    public class VirtualStockStausLineServiceProxy : PageServiceProxy
    {
        public VirtualStockStausLineServiceProxy() : base("CarpaServer/CarpaServer.Stock.VirtualStockStausLineService.ajax") {}
    }
}

namespace CarpaServer.Stat.Proxy 
{
    /// <summary>
    /// Constructor-only proxy. Its only role is to give the inherited PageServiceProxy members the
    /// EmployeeLiftBase service path.
    /// </summary>
    public class EmployeeLiftBaseServiceProxy : PageServiceProxy
    {
        public EmployeeLiftBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.EmployeeLiftBaseService.ajax") {}
    }
}

namespace CarpaServer.Service.Proxy 
{
    /// <summary>
    /// Constructor-only proxy bound to the StartOkGuide4 service path.
    /// </summary>
    public class StartOkGuide4ServiceProxy : PageServiceProxy
    {
        public StartOkGuide4ServiceProxy() : base("CarpaServer/CarpaServer.Service.StartOkGuide4Service.ajax") {}
    }
}

namespace CarpaServer.Service.Proxy 
{
    /// <summary>
    /// Constructor-only proxy bound to the StartOkGuide1 service path.
    /// </summary>
    public class StartOkGuide1ServiceProxy : PageServiceProxy
    {
        public StartOkGuide1ServiceProxy() : base("CarpaServer/CarpaServer.Service.StartOkGuide1Service.ajax") {}
    }
}

namespace CarpaServer.Vch.Proxy 
{
    /// <summary>
    /// Constructor-only GoodsBillServiceProxy subclass. Every call goes through the inherited
    /// members with the BorrowBill path.
    /// </summary>
    public class BorrowBillServiceProxy : GoodsBillServiceProxy
    {
        public BorrowBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.BorrowBillService.ajax") {}
    }
}

namespace CarpaServer.Vch.Proxy 
{
    /// <summary>
    /// Constructor-only proxy bound to the BalanceShowDblGoodsProcess service path.
    /// </summary>
    public class BalanceShowDblGoodsProcessServiceProxy : PageServiceProxy
    {
        public BalanceShowDblGoodsProcessServiceProxy() : base("CarpaServer/CarpaServer.Vch.BalanceShowDblGoodsProcessService.ajax") {}
    }
}

namespace CarpaServer.Vch.Proxy {
    /// <summary>
    /// Proxy for balance processing. Its calls send a caller-built IHashObject and get back either
    /// nothing or a string.
    /// </summary>
    public class BalanceProcessServiceProxy : PageServiceProxy {

        public BalanceProcessServiceProxy() : base("CarpaServer/CarpaServer.Vch.BalanceProcessService.ajax") {}

        /// <summary>
        /// Callback-only and untyped, so onSuccess carries no result value. The parameter object
        /// goes under the key "paramObject".
        /// </summary>
        public void DeleteBalance(IHashObject paramObject, WebServiceSucceedEventHandler onSuccess) {
            Invoke("DeleteBalance", new HashObject(new string[] { "paramObject" }, new object[] { paramObject }), onSuccess);
        }

        /// <summary>
        /// PtypeBalance and LanvatoBalance both send their object under the same key,
        /// "queryParams", and return a string. Only the server method name tells them apart.
        /// </summary>
        public void PtypeBalance(IHashObject queryParams, WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("PtypeBalance", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }), onSuccess);
        }
        public string PtypeBalance(IHashObject queryParams) {
            return Invoke<string>("PtypeBalance", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }));
        }

        /// <summary>
        /// Mirrors PtypeBalance in keys and result type, with a callback form and a blocking form.
        /// </summary>
        public void LanvatoBalance(IHashObject queryParams, WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("LanvatoBalance", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }), onSuccess);
        }
        public string LanvatoBalance(IHashObject queryParams) {
            return Invoke<string>("LanvatoBalance", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }));
        }
    }
}

namespace CarpaServer.Stock.Proxy 
{
    /// <summary>
    /// Constructor-only proxy bound to the StockDistributingLine service path.
    /// </summary>
    public class StockDistributingLineServiceProxy : PageServiceProxy
    {
        public StockDistributingLineServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockDistributingLineService.ajax") {}
    }
}

namespace CarpaServer.Stock.Proxy 
{
    /// <summary>
    /// Constructor-only proxy bound to the KinOutStockLine service path.
    /// </summary>
    public class KinOutStockLineServiceProxy : PageServiceProxy
    {
        public KinOutStockLineServiceProxy() : base("CarpaServer/CarpaServer.Stock.KinOutStockLineService.ajax") {}
    }
}

namespace CarpaServer.Stat.Proxy 
{
    /// <summary>
    /// Proxy for the StatTypeBuyDetailBase service. It offers reconciliation marking by bill, an
    /// audit-state lookup, and marking by detail object.
    /// </summary>
    public class StatTypeBuyDetailBaseServiceProxy : PageServiceProxy
    {
        public StatTypeBuyDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.StatTypeBuyDetailBaseService.ajax") {}

        /// <summary>
        /// Sends the bill number and bill type as strings and returns an int in both forms. This is
        /// the same key pair and result type that the string overload in the first proxy uses.
        /// </summary>
        public void SetReconciliation(string billnumberid, string billtype, WebServiceSucceedEventHandler<int> onSuccess) {
            Invoke<int>("SetReconciliation", new HashObject(new string[] { "billnumberid", "billtype" }, new object[] { billnumberid, billtype }), onSuccess);
        }
        public int SetReconciliation(string billnumberid, string billtype) {
            return Invoke<int>("SetReconciliation", new HashObject(new string[] { "billnumberid", "billtype" }, new object[] { billnumberid, billtype }));
        }

        /// <summary>
        /// Unlike the other bill-number parameters in these proxies, this one is an int. Callers
        /// holding the number as a string must convert it before calling.
        /// </summary>
        public void GetIsAuditing(int billnumberid, WebServiceSucceedEventHandler<int> onSuccess) {
            Invoke<int>("GetIsAuditing", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }), onSuccess);
        }
        public int GetIsAuditing(int billnumberid) {
            return Invoke<int>("GetIsAuditing", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }));
        }

        /// <summary>
        /// Callback-only. The whole parameter object goes under the key "par", and onSuccess
        /// receives a bool.
        /// </summary>
        public void doDetailsMarkReconciliation(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("doDetailsMarkReconciliation", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }
    }
}

namespace CarpaServer.Stat.Proxy 
{
    /// <summary>
    /// Constructor-only proxy bound to the PTypeSaleDistributingList service path.
    /// </summary>
    public class PTypeSaleDistributingListServiceProxy : PageServiceProxy
    {
        public PTypeSaleDistributingListServiceProxy() : base("CarpaServer/CarpaServer.Stat.PTypeSaleDistributingListService.ajax") {}
    }
}

namespace CarpaServer.Sale.Proxy 
{
    /// <summary>
    /// Constructor-only proxy bound to the SaleCostCxInput service path.
    /// </summary>
    public class SaleCostCxInputServiceProxy : PageServiceProxy
    {
        public SaleCostCxInputServiceProxy() : base("CarpaServer/CarpaServer.Sale.SaleCostCxInputService.ajax") {}
    }
}

namespace CarpaServer.QP.Stat.Proxy 
{
    /// <summary>
    /// Proxy with a single list lookup keyed by a string of stype ids.
    /// </summary>
    public class StatReportInputServiceProxy : PageServiceProxy
    {
        public StatReportInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StatReportInputService.ajax") {}

        /// <summary>
        /// stypeids is sent as one string, so any joining of several ids is up to the caller. The
        /// result is an untyped IList.
        /// </summary>
        public void GetListDataSource(string stypeids, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            Invoke<System.Collections.IList>("GetListDataSource", new HashObject(new string[] { "stypeids" }, new object[] { stypeids }), onSuccess);
        }
        public System.Collections.IList GetListDataSource(string stypeids) {
            return Invoke<System.Collections.IList>("GetListDataSource", new HashObject(new string[] { "stypeids" }, new object[] { stypeids }));
        }
    }
}

namespace CarpaServer.QP.Stat.Proxy 
{
    /// <summary>
    /// Constructor-only proxy bound to the StatRecycleQueryInput service path.
    /// </summary>
    public class StatRecycleQueryInputServiceProxy : PageServiceProxy
    {
        public StatRecycleQueryInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StatRecycleQueryInputService.ajax") {}
    }
}

namespace CarpaServer.QP.Stat.Proxy 
{
    /// <summary>
    /// Constructor-only proxy bound to the StatHisSaleInfo service path.
    /// </summary>
    public class StatHisSaleInfoServiceProxy : PageServiceProxy
    {
        public StatHisSaleInfoServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StatHisSaleInfoService.ajax") {}
    }
}

namespace CarpaServer.QP.Stat.Proxy 
{
    /// <summary>
    /// Constructor-only proxy bound to the ApInvoiceReport service path.
    /// </summary>
    public class ApInvoiceReportServiceProxy : PageServiceProxy
    {
        public ApInvoiceReportServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.ApInvoiceReportService.ajax") {}
    }
}

namespace CarpaServer.QP.Nvip.Proxy 
{
    /// <summary>
    /// Proxy for the WashCarTimesBill service and the largest in this set. Some operations have
    /// both a callback and a blocking form, while GetBillState, IfReGetBillCode, GetNewBillCode,
    /// Refresh and SaveData exist only in callback form.
    /// </summary>
    public class WashCarTimesBillServiceProxy : PageServiceProxy
    {
        public WashCarTimesBillServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.WashCarTimesBillService.ajax") {}

        /// <summary>
        /// Takes the bill number as a string and returns an untyped IList in both forms.
        /// </summary>
        public void GetMultAtype(string billnumberid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            Invoke<System.Collections.IList>("GetMultAtype", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }), onSuccess);
        }
        public System.Collections.IList GetMultAtype(string billnumberid) {
            return Invoke<System.Collections.IList>("GetMultAtype", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }));
        }

        /// <summary>
        /// Callback-only, with the state returned as a string. Code needing the state synchronously
        /// has no overload here and must wait for onSuccess.
        /// </summary>
        public void GetBillState(string billnumberid, WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("GetBillState", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }), onSuccess);
        }

        /// <summary>
        /// billDate is passed as a string, so its format is whatever the caller supplies. Keys are
        /// "vipCardNo" and "billDate", in that order.
        /// </summary>
        public void QueryVipCard(string vipCardNo, string billDate, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("QueryVipCard", new HashObject(new string[] { "vipCardNo", "billDate" }, new object[] { vipCardNo, billDate }), onSuccess);
        }
        public IHashObject QueryVipCard(string vipCardNo, string billDate) {
            return Invoke<IHashObject>("QueryVipCard", new HashObject(new string[] { "vipCardNo", "billDate" }, new object[] { vipCardNo, billDate }));
        }

        /// <summary>
        /// One text value under the key "usercodeOrfullname" is sent together with dbtype, and the
        /// reply is a single IHashObject.
        /// </summary>
        public void Search(string usercodeOrfullname, string dbtype, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("Search", new HashObject(new string[] { "usercodeOrfullname", "dbtype" }, new object[] { usercodeOrfullname, dbtype }), onSuccess);
        }
        public IHashObject Search(string usercodeOrfullname, string dbtype) {
            return Invoke<IHashObject>("Search", new HashObject(new string[] { "usercodeOrfullname", "dbtype" }, new object[] { usercodeOrfullname, dbtype }));
        }

        /// <summary>
        /// Unlike Search, this sends a caller-built object under the key "param" instead of
        /// separate strings.
        /// </summary>
        public void SearchAtype(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("SearchAtype", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }
        public IHashObject SearchAtype(IHashObject param) {
            return Invoke<IHashObject>("SearchAtype", new HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// The key is "typeId", with a capital I, unlike the all-lowercase id keys elsewhere in
        /// this proxy. The spelling must match exactly.
        /// </summary>
        public void GetAutoPrintInfo(string typeId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetAutoPrintInfo", new HashObject(new string[] { "typeId" }, new object[] { typeId }), onSuccess);
        }
        public IHashObject GetAutoPrintInfo(string typeId) {
            return Invoke<IHashObject>("GetAutoPrintInfo", new HashObject(new string[] { "typeId" }, new object[] { typeId }));
        }

        /// <summary>
        /// Callback-only. The key keeps the spelling "contrlName", and billtype is sent as an int.
        /// The reply is a bool.
        /// </summary>
        public void IfReGetBillCode(int billtype, string contrlName, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("IfReGetBillCode", new HashObject(new string[] { "billtype", "contrlName" }, new object[] { billtype, contrlName }), onSuccess);
        }

        /// <summary>
        /// Sends the whole bill object under the key "bill" and returns an IHashObject through the
        /// callback.
        /// </summary>
        public void GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetNewBillCode", new HashObject(new string[] { "bill" }, new object[] { bill }), onSuccess);
        }

        /// <summary>
        /// GetDepartment and GetStype both send the same single key, "etypeid", and return an
        /// IHashObject. Only the method name differs.
        /// </summary>
        public void GetDepartment(string etypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetDepartment", new HashObject(new string[] { "etypeid" }, new object[] { etypeid }), onSuccess);
        }
        public IHashObject GetDepartment(string etypeid) {
            return Invoke<IHashObject>("GetDepartment", new HashObject(new string[] { "etypeid" }, new object[] { etypeid }));
        }

        public void GetStype(string etypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetStype", new HashObject(new string[] { "etypeid" }, new object[] { etypeid }), onSuccess);
        }
        public IHashObject GetStype(string etypeid) {
            return Invoke<IHashObject>("GetStype", new HashObject(new string[] { "etypeid" }, new object[] { etypeid }));
        }

        /// <summary>
        /// Callback-only. The object goes under the key "data" and comes back as an IHashObject.
        /// </summary>
        public void Refresh(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("Refresh", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>
        /// The key is "vipcardcode", which differs from the "vipCardNo" key used by QueryVipCard,
        /// so the two are not interchangeable.
        /// </summary>
        public void GetVipDetail(string vipcardcode, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetVipDetail", new HashObject(new string[] { "vipcardcode" }, new object[] { vipcardcode }), onSuccess);
        }
        public IHashObject GetVipDetail(string vipcardcode) {
            return Invoke<IHashObject>("GetVipDetail", new HashObject(new string[] { "vipcardcode" }, new object[] { vipcardcode }));
        }

        /// <summary>
        /// filterStr here is a plain string, unlike the IHashObject filterStr in the repair proxy,
        /// and ntype goes as a second string. The result is a list.
        /// </summary>
        public void SearchExpOrCom(string filterStr, string ntype, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            Invoke<System.Collections.IList>("SearchExpOrCom", new HashObject(new string[] { "filterStr", "ntype" }, new object[] { filterStr, ntype }), onSuccess);
        }
        public System.Collections.IList SearchExpOrCom(string filterStr, string ntype) {
            return Invoke<System.Collections.IList>("SearchExpOrCom", new HashObject(new string[] { "filterStr", "ntype" }, new object[] { filterStr, ntype }));
        }

        /// <summary>
        /// Callback-only save whose reply is an IList, not a bool or an object. The data goes under
        /// the key "obj".
        /// </summary>
        public void SaveData(IHashObject obj, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            Invoke<System.Collections.IList>("SaveData", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
    }
}
