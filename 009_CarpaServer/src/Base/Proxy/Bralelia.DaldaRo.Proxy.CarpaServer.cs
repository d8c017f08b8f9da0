/*
 * Client-side proxies for server page services: each class passes one service path to its base
 * constructor, and each method forwards one remote call by name. Every method packs its arguments
 * into a HashObject built from a names array and a values array in matching order, then calls the
 * inherited Invoke with a method name string. Overloads that take a WebServiceSucceedEventHandler
 * return nothing, hand the result to that handler and pass null as Invoke's last argument;
 * overloads without a handler return Invoke's result as their declared type. No class declares
 * fields, and no method calls another, so calls can be made in any order.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Collections;


namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Each service path follows one pattern: the namespace without ".Proxy", then the class name
    /// without "Proxy", wrapped as "CarpaServer/…ajax". Here CarpaServer.Base.Proxy plus
    /// Ac_AccountEditServiceProxy gives "CarpaServer/CarpaServer.Base.Ac_AccountEditService.ajax".
    /// </summary>
    public class Ac_AccountEditServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The path string is the only thing this constructor supplies, so every call made through
        /// this instance goes to the service at that path.
        /// </summary>
        public Ac_AccountEditServiceProxy()
            : base("CarpaServer/CarpaServer.Base.Ac_AccountEditService.ajax")
        {
        }

        /// <summary>
        /// Asynchronous form: the method returns at once with no value, and the IList result
        /// reaches the caller only through onSuccess.
        /// </summary>
        public void GetAssistCheckItems(string stypeid, string atypeid, int isUsed, WebServiceSucceedEventHandler<IList> onSuccess) 
        {
            // The method name string is sent to the server as is, so it must keep the server's
            // exact spelling and case. This holds throughout the file, including names such as
            // "GetAssistCheckItemIdenty", "GetBillAuditingChecke", "doDeleted" and
            // "GetLanvatoList".
            string methodName = "GetAssistCheckItems";
            // These strings, not the C# parameter names, become the keys of the parameter object.
            // Renaming a parameter leaves the request unchanged, but editing a string changes the
            // key.
            string[] names = new string[] {"stypeid", "atypeid", "isUsed"};
            // Values must stay in the same order as the names above, so the value at each index
            // pairs with the name at that index. The int isUsed is boxed into the object array.
            object[] args = new object[] {stypeid, atypeid, isUsed};
            // The generic argument IList matches the handler's type, so the result delivered to
            // onSuccess is typed as a list.
            this.Invoke<IList>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Synchronous form of the call above: it sends the same method name and keys, and it
        /// returns the list instead of taking a handler.
        /// </summary>
        public IList GetAssistCheckItems(string stypeid, string atypeid, int isUsed) 
        {
            string methodName = "GetAssistCheckItems";
            string[] names = new string[] {"stypeid", "atypeid", "isUsed"};
            object[] args = new object[] {stypeid, atypeid, isUsed};
            // The result of Invoke is returned unchanged, with no check for null or an empty list.
            return this.Invoke<IList>(methodName, new HashObject(names, args));
        }

        /// <summary>
        /// The whole record travels as one hash object under the single key "data", so its inner
        /// fields pass through this proxy untouched.
        /// </summary>
        public void SaveAccount(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "SaveAccount";
            string[] names = new string[] {"data"};
            object[] args = new object[] {data};
            // The result type is IHashObject, so onSuccess receives a keyed object rather than a
            // scalar.
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// The bool, string and string are sent under the keys "isDist", "stypeid" and "usercode".
        /// The bool is boxed like the ints elsewhere.
        /// </summary>
        public void DistributeAtype(bool isDist, string stypeid, string usercode, WebServiceSucceedEventHandler<int> onSuccess) 
        {
            string methodName = "DistributeAtype";
            string[] names = new string[] {"isDist", "stypeid", "usercode"};
            object[] args = new object[] {isDist, stypeid, usercode};
            // The result is typed int, so onSuccess receives a boxed-then-unboxed integer produced
            // by Invoke<int>.
            this.Invoke<int>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// This method forwards a caller-built hash object under the key "param" and expects a bool
        /// back through the handler.
        /// </summary>
        public void CheckNameUsage(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            string methodName = "CheckNameUsage";
            string[] names = new string[] {"param"};
            object[] args = new object[] {param};
            this.Invoke<bool>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Both this overload and the next send "GetAssistCheckItemIdenty", so the asynchronous and
        /// synchronous paths reach the same remote method.
        /// </summary>
        public void GetAssistCheckItemIdenty(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "GetAssistCheckItemIdenty";
            string[] names = new string[] {"param"};
            object[] args = new object[] {param};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Blocking counterpart of the overload above. It returns the hash object directly.
        /// </summary>
        public Carpa.Collections.IHashObject GetAssistCheckItemIdenty(Carpa.Collections.IHashObject param) 
        {
            string methodName = "GetAssistCheckItemIdenty";
            string[] names = new string[] {"param"};
            object[] args = new object[] {param};
            return this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args));
        }
    }
}

namespace CarpaServer.Auditing.Proxy
{
    /// <summary>
    /// Service path: "CarpaServer/CarpaServer.Auditing.AuditingBillProcessService.ajax", derived
    /// from this namespace and class name by the pattern shown earlier.
    /// </summary>
    public class AuditingBillProcessServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Instances of this class share nothing with instances of the other proxy classes; each
        /// one carries only the path it passes here.
        /// </summary>
        public AuditingBillProcessServiceProxy()
            : base("CarpaServer/CarpaServer.Auditing.AuditingBillProcessService.ajax")
        {
        }

        /// <summary>
        /// The caller assembles every input into paramObject, and that object is sent under the
        /// single key "paramObject".
        /// </summary>
        public void BillAuditingDeal(Carpa.Collections.IHashObject paramObject, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "BillAuditingDeal";
            string[] names = new string[] {"paramObject"};
            object[] args = new object[] {paramObject};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Three scalar arguments are sent, and both ints are boxed. For example, audit=true,
        /// billnumberId=10 and billtype=5 become the pairs audit→true, billnumberId→10 and
        /// billtype→5.
        /// </summary>
        public void AuditingPass(bool audit, int billnumberId, int billtype, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "AuditingPass";
            string[] names = new string[] {"audit", "billnumberId", "billtype"};
            // The key "billnumberId" uses a lower-case n, while other methods in this file use
            // "billNumberId". Each string must stay exactly as written for its own method.
            object[] args = new object[] {audit, billnumberId, billtype};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        public void BillReverseAuditing(Carpa.Collections.IHashObject paramObject, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "BillReverseAuditing";
            string[] names = new string[] {"paramObject"};
            object[] args = new object[] {paramObject};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// The keys keep the parameters' mixed casing: "AuditingStep" and "BillAuditingId" are
        /// capitalised, and "billIndexType" starts in lower case.
        /// </summary>
        public void GetBillAuditingEtype(int AuditingStep, int BillAuditingId, string billIndexType, WebServiceSucceedEventHandler<IList> onSuccess) 
        {
            string methodName = "GetBillAuditingEtype";
            // This method and GetAuditingType send "billIndexType". GetBillAudited and
            // GetBillAuditingChecke send "BillIndexType". The two spellings differ in case and are
            // not interchangeable strings.
            string[] names = new string[] {"AuditingStep", "BillAuditingId", "billIndexType"};
            object[] args = new object[] {AuditingStep, BillAuditingId, billIndexType};
            this.Invoke<IList>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Synchronous twin of the method above, with the same three keys in the same order. It
        /// returns the IList from Invoke.
        /// </summary>
        public IList GetBillAuditingEtype(int AuditingStep, int BillAuditingId, string billIndexType) 
        {
            string methodName = "GetBillAuditingEtype";
            string[] names = new string[] {"AuditingStep", "BillAuditingId", "billIndexType"};
            object[] args = new object[] {AuditingStep, BillAuditingId, billIndexType};
            return this.Invoke<IList>(methodName, new HashObject(names, args));
        }

        /// <summary>
        /// The result is typed string and is delivered to onSuccess.
        /// </summary>
        public void GetAuditingType(int BillAuditingId, string billIndexType, WebServiceSucceedEventHandler<string> onSuccess) 
        {
            string methodName = "GetAuditingType";
            string[] names = new string[] {"BillAuditingId", "billIndexType"};
            object[] args = new object[] {BillAuditingId, billIndexType};
            this.Invoke<string>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// The string from Invoke is returned directly, and null passes through unchanged.
        /// </summary>
        public string GetAuditingType(int BillAuditingId, string billIndexType) 
        {
            string methodName = "GetAuditingType";
            string[] names = new string[] {"BillAuditingId", "billIndexType"};
            object[] args = new object[] {BillAuditingId, billIndexType};
            return this.Invoke<string>(methodName, new HashObject(names, args));
        }

        /// <summary>
        /// Here "billNumberId" carries a string value. GetInOutStockTableCostTotal and
        /// GetLanvatoList send an int under the same key name.
        /// </summary>
        public void GetIfCheck(string billNumberId, string billcode, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            string methodName = "GetIfCheck";
            string[] names = new string[] {"billNumberId", "billcode"};
            object[] args = new object[] {billNumberId, billcode};
            this.Invoke<bool>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Returns the bool from Invoke&lt;bool&gt; directly to the caller.
        /// </summary>
        public bool GetIfCheck(string billNumberId, string billcode) 
        {
            string methodName = "GetIfCheck";
            string[] names = new string[] {"billNumberId", "billcode"};
            object[] args = new object[] {billNumberId, billcode};
            return this.Invoke<bool>(methodName, new HashObject(names, args));
        }

        /// <summary>
        /// The single int is sent under the key "Billtype", which has a capital B and a lower-case
        /// t.
        /// </summary>
        public void GetBillName(int Billtype, WebServiceSucceedEventHandler<string> onSuccess) 
        {
            string methodName = "GetBillName";
            string[] names = new string[] {"Billtype"};
            object[] args = new object[] {Billtype};
            this.Invoke<string>(methodName, new HashObject(names, args), onSuccess, null);
        }

        public string GetBillName(int Billtype) 
        {
            string methodName = "GetBillName";
            string[] names = new string[] {"Billtype"};
            object[] args = new object[] {Billtype};
            return this.Invoke<string>(methodName, new HashObject(names, args));
        }

        /// <summary>
        /// The keys here are "BillAuditingId" and "BillIndexType", both capitalised. The result is
        /// a bool delivered through the handler.
        /// </summary>
        public void GetBillAudited(int BillAuditingId, string BillIndexType, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            string methodName = "GetBillAudited";
            string[] names = new string[] {"BillAuditingId", "BillIndexType"};
            object[] args = new object[] {BillAuditingId, BillIndexType};
            this.Invoke<bool>(methodName, new HashObject(names, args), onSuccess, null);
        }

        public bool GetBillAudited(int BillAuditingId, string BillIndexType) 
        {
            string methodName = "GetBillAudited";
            string[] names = new string[] {"BillAuditingId", "BillIndexType"};
            object[] args = new object[] {BillAuditingId, BillIndexType};
            return this.Invoke<bool>(methodName, new HashObject(names, args));
        }

        /// <summary>
        /// Both overloads of this method send "GetBillAuditingChecke" with identical keys and
        /// differ only in how the hash object result reaches the caller.
        /// </summary>
        public void GetBillAuditingChecke(int BillAuditingId, string BillIndexType, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "GetBillAuditingChecke";
            string[] names = new string[] {"BillAuditingId", "BillIndexType"};
            object[] args = new object[] {BillAuditingId, BillIndexType};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        public Carpa.Collections.IHashObject GetBillAuditingChecke(int BillAuditingId, string BillIndexType) 
        {
            string methodName = "GetBillAuditingChecke";
            string[] names = new string[] {"BillAuditingId", "BillIndexType"};
            object[] args = new object[] {BillAuditingId, BillIndexType};
            return this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args));
        }
    }
}

namespace CarpaServer.Attendance.Proxy
{
    /// <summary>
    /// Service path: "CarpaServer/CarpaServer.Attendance.VacationEditService.ajax".
    /// </summary>
    public class VacationEditServiceProxy : PageServiceProxy
    {
        public VacationEditServiceProxy()
            : base("CarpaServer/CarpaServer.Attendance.VacationEditService.ajax")
        {
        }

        /// <summary>
        /// Unlike the other handler methods, this one takes the non-generic
        /// WebServiceSucceedEventHandler, so the handler is not given a typed result.
        /// </summary>
        public void SaveData(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler onSuccess) 
        {
            string methodName = "SaveData";
            string[] names = new string[] {"data"};
            object[] args = new object[] {data};
            // The non-generic Invoke is used here, matching the non-generic handler. No result
            // type is named.
            this.Invoke(methodName, new HashObject(names, args), onSuccess, null);
        }
    }
}

namespace CarpaServer.AdvancedCommission.Proxy
{
    /// <summary>
    /// Only the constructor is declared, so callers can use only the members this class inherits
    /// from PageServiceProxy.
    /// </summary>
    public class SchemeSelecotorServiceProxy : PageServiceProxy
    {
        public SchemeSelecotorServiceProxy()
            : base("CarpaServer/CarpaServer.AdvancedCommission.SchemeSelecotorService.ajax")
        {
        }
    }

    /// <summary>
    /// All five methods below have the same shape: one hash object is sent under the key "obj", and
    /// an IHashObject is expected back. Only the method name string differs.
    /// </summary>
    public class CommissionSchemeListServiceProxy : PageServiceProxy
    {
        public CommissionSchemeListServiceProxy()
            : base("CarpaServer/CarpaServer.AdvancedCommission.CommissionSchemeListService.ajax")
        {
        }

        /// <summary>
        /// The remote method name is the short string "Del", which differs from the key "obj" and
        /// from every other name in this class.
        /// </summary>
        public void Del(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "Del";
            string[] names = new string[] {"obj"};
            object[] args = new object[] {obj};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// "Audit" and "ReverseAudit" are separate remote names. Nothing in this proxy links the
        /// two calls or enforces an order between them.
        /// </summary>
        public void Audit(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "Audit";
            string[] names = new string[] {"obj"};
            object[] args = new object[] {obj};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        public void ReverseAudit(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "ReverseAudit";
            string[] names = new string[] {"obj"};
            object[] args = new object[] {obj};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        public void Disable(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "Disable";
            string[] names = new string[] {"obj"};
            object[] args = new object[] {obj};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        public void Enable(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "Enable";
            string[] names = new string[] {"obj"};
            object[] args = new object[] {obj};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }
    }
}

namespace CarpaServer.AC.Proxy
{
    /// <summary>
    /// This class declares no methods of its own; it fixes the path
    /// "CarpaServer/CarpaServer.AC.VoucherMakeErrorService.ajax" for inherited calls.
    /// </summary>
    public class VoucherMakeErrorServiceProxy : PageServiceProxy
    {
        public VoucherMakeErrorServiceProxy()
            : base("CarpaServer/CarpaServer.AC.VoucherMakeErrorService.ajax")
        {
        }
    }

    /// <summary>
    /// Service path: "CarpaServer/CarpaServer.AC.FindVoucherService.ajax".
    /// </summary>
    public class FindVoucherServiceProxy : PageServiceProxy
    {
        public FindVoucherServiceProxy()
            : base("CarpaServer/CarpaServer.AC.FindVoucherService.ajax")
        {
        }

        /// <summary>
        /// Four arguments go out, in this order: three boxed ints and then the string. For example,
        /// periodid=1, groupid=2, flowno=3 and stypeid "s" produce four name-value pairs at indexes
        /// 0 to 3.
        /// </summary>
        public void GetBillDataSource(int periodid, int groupid, int flowno, string stypeid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "GetBillDataSource";
            string[] names = new string[] {"periodid", "groupid", "flowno", "stypeid"};
            object[] args = new object[] {periodid, groupid, flowno, stypeid};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }
    }

    /// <summary>
    /// The three methods below use two different remote names for deletion, "doDeleted" and
    /// "doDeletedAll". Both send the key "par".
    /// </summary>
    public class DeletedVoucherBillServiceProxy : PageServiceProxy
    {
        public DeletedVoucherBillServiceProxy()
            : base("CarpaServer/CarpaServer.AC.DeletedVoucherBillService.ajax")
        {
        }

        /// <summary>
        /// The remote name is written as "doDeleted" with a lower-case d, matching the C# method
        /// name.
        /// </summary>
        public void doDeleted(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "doDeleted";
            string[] names = new string[] {"par"};
            object[] args = new object[] {par};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// This method sends the key "stypeId" with a capital I. Other methods in this file send
        /// "stypeid" in lower case.
        /// </summary>
        public void AgainSortAllVoucher(string stypeId, WebServiceSucceedEventHandler<string> onSuccess) 
        {
            string methodName = "AgainSortAllVoucher";
            string[] names = new string[] {"stypeId"};
            object[] args = new object[] {stypeId};
            this.Invoke<string>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Same key and result type as doDeleted. Only the method name string, "doDeletedAll",
        /// differs.
        /// </summary>
        public void doDeletedAll(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "doDeletedAll";
            string[] names = new string[] {"par"};
            object[] args = new object[] {par};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }
    }

    /// <summary>
    /// Service path: "CarpaServer/CarpaServer.AC.Ac_VoucherCommonlyTempService.ajax".
    /// </summary>
    public class Ac_VoucherCommonlyTempServiceProxy : PageServiceProxy
    {
        public Ac_VoucherCommonlyTempServiceProxy()
            : base("CarpaServer/CarpaServer.AC.Ac_VoucherCommonlyTempService.ajax")
        {
        }

        public void DelVoucherCommonlyTemp(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "DelVoucherCommonlyTemp";
            string[] names = new string[] {"data"};
            object[] args = new object[] {data};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Synchronous form of DelVoucherCommonlyTemp. It sends the same "data" key and returns the
        /// hash object from Invoke.
        /// </summary>
        public Carpa.Collections.IHashObject DelVoucherCommonlyTemp(Carpa.Collections.IHashObject data) 
        {
            string methodName = "DelVoucherCommonlyTemp";
            string[] names = new string[] {"data"};
            object[] args = new object[] {data};
            return this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args));
        }
    }

    /// <summary>
    /// Only the constructor is declared; it fixes the path for the AcComparePeriodService.
    /// </summary>
    public class AcComparePeriodServiceProxy : PageServiceProxy
    {
        public AcComparePeriodServiceProxy()
            : base("CarpaServer/CarpaServer.AC.AcComparePeriodService.ajax")
        {
        }
    }
}

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// Only the constructor is declared; it fixes the path
    /// "CarpaServer/CarpaServer.Account.SubjectItemizedService.ajax".
    /// </summary>
    public class SubjectItemizedServiceProxy : PageServiceProxy
    {
        public SubjectItemizedServiceProxy()
            : base("CarpaServer/CarpaServer.Account.SubjectItemizedService.ajax")
        {
        }
    }

    /// <summary>
    /// Two remote methods are exposed here, each with a handler overload and a returning overload
    /// that send the same name and keys.
    /// </summary>
    public class StypeSelectorForAccountServiceProxy : PageServiceProxy
    {
        public StypeSelectorForAccountServiceProxy()
            : base("CarpaServer/CarpaServer.Account.StypeSelectorForAccountService.ajax")
        {
        }

        /// <summary>
        /// The result is typed int and is delivered through onSuccess.
        /// </summary>
        public void GetStypePeriodIsUse(string stypeid, WebServiceSucceedEventHandler<int> onSuccess) 
        {
            string methodName = "GetStypePeriodIsUse";
            string[] names = new string[] {"stypeid"};
            object[] args = new object[] {stypeid};
            this.Invoke<int>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Returns the int from Invoke&lt;int&gt; directly.
        /// </summary>
        public int GetStypePeriodIsUse(string stypeid) 
        {
            string methodName = "GetStypePeriodIsUse";
            string[] names = new string[] {"stypeid"};
            object[] args = new object[] {stypeid};
            return this.Invoke<int>(methodName, new HashObject(names, args));
        }

        /// <summary>
        /// The caller's hash object is forwarded under the key "param", and an IHashObject is
        /// expected back.
        /// </summary>
        public void GetBase(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "GetBase";
            string[] names = new string[] {"param"};
            object[] args = new object[] {param};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        public Carpa.Collections.IHashObject GetBase(Carpa.Collections.IHashObject param) 
        {
            string methodName = "GetBase";
            string[] names = new string[] {"param"};
            object[] args = new object[] {param};
            return this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args));
        }
    }

    /// <summary>
    /// The class name begins with a lower-case letter, and the path repeats it exactly:
    /// "CarpaServer.Account.queryPerformanceDistributionlineService".
    /// </summary>
    public class queryPerformanceDistributionlineServiceProxy : PageServiceProxy
    {
        public queryPerformanceDistributionlineServiceProxy()
            : base("CarpaServer/CarpaServer.Account.queryPerformanceDistributionlineService.ajax")
        {
        }
    }

    /// <summary>
    /// Only the constructor is declared; it fixes the ProfitDetailService path.
    /// </summary>
    public class ProfitDetailServiceProxy : PageServiceProxy
    {
        public ProfitDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Account.ProfitDetailService.ajax")
        {
        }
    }

    /// <summary>
    /// This class derives from CarpaServer.QP.Proxy.GridModelServiceProxy rather than
    /// PageServiceProxy. It passes its path to that base in the same way, and Invoke here is
    /// whatever that base provides.
    /// </summary>
    public class PerformanceDistributionMxBillServiceProxy : CarpaServer.QP.Proxy.GridModelServiceProxy
    {
        /// <summary>
        /// Service path:
        /// "CarpaServer/CarpaServer.Account.PerformanceDistributionMxBillService.ajax".
        /// </summary>
        public PerformanceDistributionMxBillServiceProxy()
            : base("CarpaServer/CarpaServer.Account.PerformanceDistributionMxBillService.ajax")
        {
        }

        /// <summary>
        /// Four values are sent under "bill", "nbillid", "etypeid" and "data". The IList of rows
        /// goes as a single value at index 3.
        /// </summary>
        public void SaveData(Carpa.Collections.IHashObject bill, string nbillid, string etypeid, IList data, WebServiceSucceedEventHandler<int> onSuccess) 
        {
            string methodName = "SaveData";
            string[] names = new string[] {"bill", "nbillid", "etypeid", "data"};
            object[] args = new object[] {bill, nbillid, etypeid, data};
            this.Invoke<int>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Synchronous form with the same four keys. It returns the int from Invoke.
        /// </summary>
        public int SaveData(Carpa.Collections.IHashObject bill, string nbillid, string etypeid, IList data) 
        {
            string methodName = "SaveData";
            string[] names = new string[] {"bill", "nbillid", "etypeid", "data"};
            object[] args = new object[] {bill, nbillid, etypeid, data};
            return this.Invoke<int>(methodName, new HashObject(names, args));
        }

        /// <summary>
        /// The string etypeid is sent under the key "etypeid", and an IList is expected back
        /// through the handler.
        /// </summary>
        public void GetEtypeData(string etypeid, WebServiceSucceedEventHandler<IList> onSuccess) 
        {
            string methodName = "GetEtypeData";
            string[] names = new string[] {"etypeid"};
            object[] args = new object[] {etypeid};
            this.Invoke<IList>(methodName, new HashObject(names, args), onSuccess, null);
        }

        public IList GetEtypeData(string etypeid) 
        {
            string methodName = "GetEtypeData";
            string[] names = new string[] {"etypeid"};
            object[] args = new object[] {etypeid};
            return this.Invoke<IList>(methodName, new HashObject(names, args));
        }

        /// <summary>
        /// This method uses the remote name "GetEtypeBase", which differs from "GetEtypeData"
        /// above. The key and result type are the same.
        /// </summary>
        public void GetEtypeBase(string etypeid, WebServiceSucceedEventHandler<IList> onSuccess) 
        {
            string methodName = "GetEtypeBase";
            string[] names = new string[] {"etypeid"};
            object[] args = new object[] {etypeid};
            this.Invoke<IList>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// The int is sent under the key "billNumberId", and the result is an IList.
        /// </summary>
        public void GetInOutStockTableCostTotal(int billNumberId, WebServiceSucceedEventHandler<IList> onSuccess) 
        {
            string methodName = "GetInOutStockTableCostTotal";
            string[] names = new string[] {"billNumberId"};
            object[] args = new object[] {billNumberId};
            this.Invoke<IList>(methodName, new HashObject(names, args), onSuccess, null);
        }

        public IList GetInOutStockTableCostTotal(int billNumberId) 
        {
            string methodName = "GetInOutStockTableCostTotal";
            string[] names = new string[] {"billNumberId"};
            object[] args = new object[] {billNumberId};
            return this.Invoke<IList>(methodName, new HashObject(names, args));
        }

        /// <summary>
        /// SaveData as the page service declares it: the bill, its employee and the rows.
        /// </summary>
        public int SaveData(string nbillid, string etypeid, IList data)
        {
            // The remote name is the same "SaveData" as the two overloads above, so all three
            // overloads reach one server method name.
            string methodName = "SaveData";
            // Only three keys are sent here, with no "bill" entry. The values below must keep this
            // three-item order.
            string[] names = new string[] {"nbillid", "etypeid", "data"};
            object[] args = new object[] {nbillid, etypeid, data};
            return this.Invoke<int>(methodName, new HashObject(names, args));
        }
    }

    /// <summary>
    /// Only the constructor is declared; it fixes the PerformanceDistributionCXLineService path.
    /// </summary>
    public class PerformanceDistributionCXLineServiceProxy : PageServiceProxy
    {
        public PerformanceDistributionCXLineServiceProxy()
            : base("CarpaServer/CarpaServer.Account.PerformanceDistributionCXLineService.ajax")
        {
        }
    }

    /// <summary>
    /// Service path: "CarpaServer/CarpaServer.Account.NotCompeletJsArApService.ajax".
    /// </summary>
    public class NotCompeletJsArApServiceProxy : PageServiceProxy
    {
        public NotCompeletJsArApServiceProxy()
            : base("CarpaServer/CarpaServer.Account.NotCompeletJsArApService.ajax")
        {
        }

        /// <summary>
        /// The int is boxed and sent under "billNumberId". The remote name "GetLanvatoList" is
        /// shared with the returning overload below.
        /// </summary>
        public void GetLanvatoList(int billNumberId, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) 
        {
            string methodName = "GetLanvatoList";
            string[] names = new string[] {"billNumberId"};
            object[] args = new object[] {billNumberId};
            this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// Returns the IHashObject from Invoke directly, without checking it.
        /// </summary>
        public Carpa.Collections.IHashObject GetLanvatoList(int billNumberId) 
        {
            string methodName = "GetLanvatoList";
            string[] names = new string[] {"billNumberId"};
            object[] args = new object[] {billNumberId};
            return this.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(names, args));
        }
    }

    /// <summary>
    /// Only the constructor is declared; it fixes the NotCompeletJsArApInputService path.
    /// </summary>
    public class NotCompeletJsArApInputServiceProxy : PageServiceProxy
    {
        public NotCompeletJsArApInputServiceProxy()
            : base("CarpaServer/CarpaServer.Account.NotCompeletJsArApInputService.ajax")
        {
        }
    }

    /// <summary>
    /// Only the constructor is declared; it fixes the DepartmentHkLineService path.
    /// </summary>
    public class DepartmentHkLineServiceProxy : PageServiceProxy
    {
        public DepartmentHkLineServiceProxy()
            : base("CarpaServer/CarpaServer.Account.DepartmentHkLineService.ajax")
        {
        }
    }

    /// <summary>
    /// Only the constructor is declared; it fixes the path
    /// "CarpaServer/CarpaServer.Account.CashBankCombLineService.ajax".
    /// </summary>
    public class CashBankCombLineServiceProxy : PageServiceProxy
    {
        public CashBankCombLineServiceProxy()
            : base("CarpaServer/CarpaServer.Account.CashBankCombLineService.ajax")
        {
        }
    }
}
