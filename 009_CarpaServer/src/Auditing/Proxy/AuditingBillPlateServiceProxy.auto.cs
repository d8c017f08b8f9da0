/*
 * Client proxy for the bill-auditing page service. Every method builds a HashObject from parallel
 * arrays of key strings and argument values and passes it, with a remote method name, to the
 * inherited Invoke. Most calls appear twice, once passing a typed success handler with null as the
 * fourth argument and once returning the typed result. AuditingPass, GetBillAttachFiles and
 * GetIsAuditing have only the handler form. The class adds no fields, so calls carry no shared
 * state here.
 */
namespace CarpaServer.Auditing.Proxy
{
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class AuditingBillPlateServiceProxy : PageServiceProxy
    {
        public AuditingBillPlateServiceProxy()
            : base("CarpaServer/CarpaServer.Auditing.AuditingBillPlateService.ajax")
        { }
        /// <summary>
        /// The three ints go out under keys in the same order as the values array; for example
        /// GetauditReason(5, 2, 1) sends billnumberid=5, billindextype=2 and auditingstep=1.
        /// </summary>
        public void GetauditReason(int billnumberid, int billindextype, int auditingstep, WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetauditReason", new HashObject(new string[] { "billnumberid", "billindextype", "auditingstep" }, new object[] { billnumberid, billindextype, auditingstep }), onSuccess, null);
        }
        public string GetauditReason(int billnumberid, int billindextype, int auditingstep)
        {
            return base.Invoke<string>("GetauditReason", new HashObject(new string[] { "billnumberid", "billindextype", "auditingstep" }, new object[] { billnumberid, billindextype, auditingstep }));
        }
        /// <summary>
        /// Forwards data whole under the key data and expects no typed result.
        /// </summary>
        public void SendSMS(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SendSMS", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
        public void SendSMS(IHashObject data)
        {
            base.Invoke("SendSMS", new HashObject(new string[] { "data" }, new object[] { data }));
        }
        /// <summary>
        /// paramObject is nested as a single value; its contents are built by the caller and not
        /// inspected here.
        /// </summary>
        public void BillAuditingDeal(IHashObject paramObject, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("BillAuditingDeal", new HashObject(new string[] { "paramObject" }, new object[] { paramObject }), onSuccess, null);
        }
        public IHashObject BillAuditingDeal(IHashObject paramObject)
        {
            return base.Invoke<IHashObject>("BillAuditingDeal", new HashObject(new string[] { "paramObject" }, new object[] { paramObject }));
        }
        /// <summary>
        /// The bool audit travels with the two ints. The key is billtype here, while other methods
        /// use Billtype or BillIndexType, and each key string must stay as written.
        /// </summary>
        public void AuditingPass(bool audit, int billnumberId, int billtype, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("AuditingPass", new HashObject(new string[] { "audit", "billnumberId", "billtype" }, new object[] { audit, billnumberId, billtype }), onSuccess, null);
        }
        /// <summary>
        /// The int from the remote SetOrderQty is passed on to the handler untouched.
        /// </summary>
        public void SetOrderQty(int billnumberId, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SetOrderQty", new HashObject(new string[] { "billnumberId" }, new object[] { billnumberId }), onSuccess, null);
        }
        public int SetOrderQty(int billnumberId)
        {
            return base.Invoke<int>("SetOrderQty", new HashObject(new string[] { "billnumberId" }, new object[] { billnumberId }));
        }
        /// <summary>
        /// Key casing differs between methods: this one sends AuditingStep and BillAuditingId
        /// capitalised but billIndexType in lower case. billIndexType is a string here, while
        /// GetBillAttachFiles sends BillIndexType as an int.
        /// </summary>
        public void GetBillAuditingEtype(int AuditingStep, int BillAuditingId, string billIndexType, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetBillAuditingEtype", new HashObject(new string[] { "AuditingStep", "BillAuditingId", "billIndexType" }, new object[] { AuditingStep, BillAuditingId, billIndexType }), onSuccess, null);
        }
        public System.Collections.IList GetBillAuditingEtype(int AuditingStep, int BillAuditingId, string billIndexType)
        {
            return base.Invoke<System.Collections.IList>("GetBillAuditingEtype", new HashObject(new string[] { "AuditingStep", "BillAuditingId", "billIndexType" }, new object[] { AuditingStep, BillAuditingId, billIndexType }));
        }
        /// <summary>
        /// Billtype is sent capitalised, and the result is the string returned by the remote
        /// GetBillName.
        /// </summary>
        public void GetBillName(int Billtype, WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetBillName", new HashObject(new string[] { "Billtype" }, new object[] { Billtype }), onSuccess, null);
        }
        public string GetBillName(int Billtype)
        {
            return base.Invoke<string>("GetBillName", new HashObject(new string[] { "Billtype" }, new object[] { Billtype }));
        }
        /// <summary>
        /// GetBillAudited and GetBillAuditingChecke send the same two keys but differ in result
        /// type, bool versus IHashObject.
        /// </summary>
        public void GetBillAudited(int BillAuditingId, string BillIndexType, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("GetBillAudited", new HashObject(new string[] { "BillAuditingId", "BillIndexType" }, new object[] { BillAuditingId, BillIndexType }), onSuccess, null);
        }
        public bool GetBillAudited(int BillAuditingId, string BillIndexType)
        {
            return base.Invoke<bool>("GetBillAudited", new HashObject(new string[] { "BillAuditingId", "BillIndexType" }, new object[] { BillAuditingId, BillIndexType }));
        }
        public void GetBillAuditingChecke(int BillAuditingId, string BillIndexType, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("GetBillAuditingChecke", new HashObject(new string[] { "BillAuditingId", "BillIndexType" }, new object[] { BillAuditingId, BillIndexType }), onSuccess, null);
        }
        public IHashObject GetBillAuditingChecke(int BillAuditingId, string BillIndexType)
        {
            return base.Invoke<IHashObject>("GetBillAuditingChecke", new HashObject(new string[] { "BillAuditingId", "BillIndexType" }, new object[] { BillAuditingId, BillIndexType }));
        }
        /// <summary>
        /// Handler-only call that mixes a lower-case billnumberid key with a capitalised, int-typed
        /// BillIndexType.
        /// </summary>
        public void GetBillAttachFiles(int billnumberid, int BillIndexType, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("GetBillAttachFiles", new HashObject(new string[] { "billnumberid", "BillIndexType" }, new object[] { billnumberid, BillIndexType }), onSuccess, null);
        }
        /// <summary>
        /// Handler-only, so the int result reaches the caller solely through onSuccess.
        /// </summary>
        public void GetIsAuditing(int billnumberid, int billtype, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("GetIsAuditing", new HashObject(new string[] { "billnumberid", "billtype" }, new object[] { billnumberid, billtype }), onSuccess, null);
        }
    }
}
