/*
 * Wraps the calls of the VipAddMoneyBill service. Each method builds a HashObject whose name array
 * lists the keys and whose value array holds each argument at the same index, then calls
 * base.Invoke with the operation name. Where a call has two forms, the void form hands the typed
 * result to onSuccess, with null as Invoke's last argument, and the other form returns the result
 * directly. Several calls exist only in the callback form. QueryVipCard and GetVipDetail each send
 * different key sets under one operation name, depending on the overload chosen.
 */
namespace CarpaServer.QP.Nvip.Proxy {
	public class VipAddMoneyBillServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// The methods below name only the operation; the service itself is named once, by this
        /// path.
        /// </summary>
        public VipAddMoneyBillServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.VipAddMoneyBillService.ajax") { }
        /// <summary>
        /// The returning form gives back whatever IHashObject base.Invoke yields for the single
        /// entry keyed "obj".
        /// </summary>
        public void GetVourchBillId(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("GetVourchBillId", new Carpa.Collections.HashObject(new System.String[]{"obj"}, new System.Object[]{ obj }), onSuccess, null); }
        public Carpa.Collections.IHashObject GetVourchBillId(Carpa.Collections.IHashObject obj) { return base.Invoke<Carpa.Collections.IHashObject>("GetVourchBillId", new Carpa.Collections.HashObject(new System.String[]{"obj"}, new System.Object[]{ obj })); }
        /// <summary>
        /// The string "Ifdelete" is the operation name that is sent, whatever the C# method is
        /// called, so its casing matters separately from the method name.
        /// </summary>
        public void Ifdelete(System.String btypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess) { base.Invoke<System.Boolean>("Ifdelete", new Carpa.Collections.HashObject(new System.String[]{"btypeid"}, new System.Object[]{ btypeid }), onSuccess, null); }
        public System.Boolean Ifdelete(System.String btypeid) { return base.Invoke<System.Boolean>("Ifdelete", new Carpa.Collections.HashObject(new System.String[]{"btypeid"}, new System.Object[]{ btypeid })); }
        /// <summary>
        /// The result is an untyped IList, so callers cast its items themselves. The key
        /// "billnumberid" is all lower case here, while BillAuditing sends an Int32 under
        /// "billNumberId".
        /// </summary>
        public void GetMultAtype(System.String billnumberid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) { base.Invoke<System.Collections.IList>("GetMultAtype", new Carpa.Collections.HashObject(new System.String[]{"billnumberid"}, new System.Object[]{ billnumberid }), onSuccess, null); }
        public System.Collections.IList GetMultAtype(System.String billnumberid) { return base.Invoke<System.Collections.IList>("GetMultAtype", new Carpa.Collections.HashObject(new System.String[]{"billnumberid"}, new System.Object[]{ billnumberid })); }
        /// <summary>
        /// GetBillState has only the callback form, so its String result cannot be read by a
        /// returning call from this class.
        /// </summary>
        public void GetBillState(System.String billnumberid, Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess) { base.Invoke<System.String>("GetBillState", new Carpa.Collections.HashObject(new System.String[]{"billnumberid"}, new System.Object[]{ billnumberid }), onSuccess, null); }
        /// <summary>
        /// This form sends three keys: vipCardNo, billDate and the lower-case "billstypeid". The
        /// two-argument returning form further down sends only the first two.
        /// </summary>
        public void QueryVipCard(System.String vipCardNo, System.String billDate, System.String billstypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("QueryVipCard", new Carpa.Collections.HashObject(new System.String[]{"vipCardNo","billDate","billstypeid"}, new System.Object[]{ vipCardNo,billDate,billstypeid }), onSuccess, null); }
        public Carpa.Collections.IHashObject QueryVipCard(System.String vipCardNo, System.String billDate, System.String billstypeid) { return base.Invoke<Carpa.Collections.IHashObject>("QueryVipCard", new Carpa.Collections.HashObject(new System.String[]{"vipCardNo","billDate","billstypeid"}, new System.Object[]{ vipCardNo,billDate,billstypeid })); }
        /// <summary>
        /// Both forms of GetAutoPrintInfo send one entry, keyed "typeId".
        /// </summary>
        public void GetAutoPrintInfo(System.String typeId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("GetAutoPrintInfo", new Carpa.Collections.HashObject(new System.String[]{"typeId"}, new System.Object[]{ typeId }), onSuccess, null); }
        public Carpa.Collections.IHashObject GetAutoPrintInfo(System.String typeId) { return base.Invoke<Carpa.Collections.IHashObject>("GetAutoPrintInfo", new Carpa.Collections.HashObject(new System.String[]{"typeId"}, new System.Object[]{ typeId })); }
        /// <summary>
        /// The two names and the two values sit at matching indexes, for example "dbtype" at index
        /// 1 with dbtype. Adding a parameter means extending both arrays at the same position.
        /// </summary>
        public void Search(System.String usercodeOrfullname, System.String dbtype, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("Search", new Carpa.Collections.HashObject(new System.String[]{"usercodeOrfullname","dbtype"}, new System.Object[]{ usercodeOrfullname,dbtype }), onSuccess, null); }
        public Carpa.Collections.IHashObject Search(System.String usercodeOrfullname, System.String dbtype) { return base.Invoke<Carpa.Collections.IHashObject>("Search", new Carpa.Collections.HashObject(new System.String[]{"usercodeOrfullname","dbtype"}, new System.Object[]{ usercodeOrfullname,dbtype })); }
        /// <summary>
        /// Unlike Search, this call takes a hash object built by the caller and stores it whole as
        /// the single value under "param", so the caller chooses the inner keys.
        /// </summary>
        public void SearchAtype(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("SearchAtype", new Carpa.Collections.HashObject(new System.String[]{"param"}, new System.Object[]{ param }), onSuccess, null); }
        public Carpa.Collections.IHashObject SearchAtype(Carpa.Collections.IHashObject param) { return base.Invoke<Carpa.Collections.IHashObject>("SearchAtype", new Carpa.Collections.HashObject(new System.String[]{"param"}, new System.Object[]{ param })); }
        /// <summary>
        /// The value array is typed object, so the Int32 billtype is boxed next to the contrlName
        /// string. Only the callback form exists.
        /// </summary>
        public void IfReGetBillCode(System.Int32 billtype, System.String contrlName, Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess) { base.Invoke<System.Boolean>("IfReGetBillCode", new Carpa.Collections.HashObject(new System.String[]{"billtype","contrlName"}, new System.Object[]{ billtype,contrlName }), onSuccess, null); }
        /// <summary>
        /// Like IfReGetBillCode, this call exists only as a callback; the whole bill hash object
        /// goes under the key "bill".
        /// </summary>
        public void GetNewBillCode(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("GetNewBillCode", new Carpa.Collections.HashObject(new System.String[]{"bill"}, new System.Object[]{ bill }), onSuccess, null); }
        /// <summary>
        /// Refresh sends data under "data" and yields an IHashObject in either form.
        /// </summary>
        public void Refresh(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("Refresh", new Carpa.Collections.HashObject(new System.String[]{"data"}, new System.Object[]{ data }), onSuccess, null); }
        public Carpa.Collections.IHashObject Refresh(Carpa.Collections.IHashObject data) { return base.Invoke<Carpa.Collections.IHashObject>("Refresh", new Carpa.Collections.HashObject(new System.String[]{"data"}, new System.Object[]{ data })); }
        /// <summary>
        /// The key is spelled "vipcardId" here, "vipCardId" in CheckVipCardApplyStype and
        /// "vipcardid" in ReadVipCardInfo. Each method writes its own key string, so none of them
        /// is shared.
        /// </summary>
        public void GetBtypeForVipCardId(System.String vipcardId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("GetBtypeForVipCardId", new Carpa.Collections.HashObject(new System.String[]{"vipcardId"}, new System.Object[]{ vipcardId }), onSuccess, null); }
        public Carpa.Collections.IHashObject GetBtypeForVipCardId(System.String vipcardId) { return base.Invoke<Carpa.Collections.IHashObject>("GetBtypeForVipCardId", new Carpa.Collections.HashObject(new System.String[]{"vipcardId"}, new System.Object[]{ vipcardId })); }
        /// <summary>
        /// Takes no input, so it sends an empty HashObject made with the parameterless constructor.
        /// The Int32 result arrives only through onSuccess.
        /// </summary>
        public void IsRefreshBaseInfo(Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) { base.Invoke<System.Int32>("IsRefreshBaseInfo", new Carpa.Collections.HashObject(), onSuccess, null); }
        /// <summary>
        /// This form adds "billStypeid" as a second key. A call with two strings and no handler
        /// resolves to the returning overload that follows, not to the one-key forms further down.
        /// </summary>
        public void GetVipDetail(System.String vipcardcode, System.String billStypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("GetVipDetail", new Carpa.Collections.HashObject(new System.String[]{"vipcardcode","billStypeid"}, new System.Object[]{ vipcardcode,billStypeid }), onSuccess, null); }
        public Carpa.Collections.IHashObject GetVipDetail(System.String vipcardcode, System.String billStypeid) { return base.Invoke<Carpa.Collections.IHashObject>("GetVipDetail", new Carpa.Collections.HashObject(new System.String[]{"vipcardcode","billStypeid"}, new System.Object[]{ vipcardcode,billStypeid })); }
        /// <summary>
        /// The server's own forms (VipAddMoneyBillService.QueryVipCard(vipCardNo, billDate), GetVipDetail(vipcardcode)), which
        /// the recharge page calls.
        /// </summary>
        public Carpa.Collections.IHashObject QueryVipCard(System.String vipCardNo, System.String billDate) { return base.Invoke<Carpa.Collections.IHashObject>("QueryVipCard", new Carpa.Collections.HashObject(new System.String[]{"vipCardNo","billDate"}, new System.Object[]{ vipCardNo,billDate })); }
        /// <summary>
        /// A call such as GetVipDetail(code, null) does not compile, because null fits both this
        /// handler parameter and the second string of the two-key returning form. Pass a typed
        /// handler or a typed string instead.
        /// </summary>
        public void GetVipDetail(System.String vipcardcode, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("GetVipDetail", new Carpa.Collections.HashObject(new System.String[]{"vipcardcode"}, new System.Object[]{ vipcardcode }), onSuccess, null); }
        public Carpa.Collections.IHashObject GetVipDetail(System.String vipcardcode) { return base.Invoke<Carpa.Collections.IHashObject>("GetVipDetail", new Carpa.Collections.HashObject(new System.String[]{"vipcardcode"}, new System.Object[]{ vipcardcode })); }
        /// <summary>
        /// Sends vipCardId and billStypeid and answers with a Boolean in either form.
        /// </summary>
        public void CheckVipCardApplyStype(System.String vipCardId, System.String billStypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess) { base.Invoke<System.Boolean>("CheckVipCardApplyStype", new Carpa.Collections.HashObject(new System.String[]{"vipCardId","billStypeid"}, new System.Object[]{ vipCardId,billStypeid }), onSuccess, null); }
        public System.Boolean CheckVipCardApplyStype(System.String vipCardId, System.String billStypeid) { return base.Invoke<System.Boolean>("CheckVipCardApplyStype", new Carpa.Collections.HashObject(new System.String[]{"vipCardId","billStypeid"}, new System.Object[]{ vipCardId,billStypeid })); }
        /// <summary>
        /// Like GetMultAtype, this call returns an untyped IList; filterStr and ntype go under keys
        /// with the same names.
        /// </summary>
        public void SearchExpOrCom(System.String filterStr, System.String ntype, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) { base.Invoke<System.Collections.IList>("SearchExpOrCom", new Carpa.Collections.HashObject(new System.String[]{"filterStr","ntype"}, new System.Object[]{ filterStr,ntype }), onSuccess, null); }
        public System.Collections.IList SearchExpOrCom(System.String filterStr, System.String ntype) { return base.Invoke<System.Collections.IList>("SearchExpOrCom", new Carpa.Collections.HashObject(new System.String[]{"filterStr","ntype"}, new System.Object[]{ filterStr,ntype })); }
        /// <summary>
        /// Sends etypeid alone and yields an IHashObject in either form.
        /// </summary>
        public void GetDepartment(System.String etypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("GetDepartment", new Carpa.Collections.HashObject(new System.String[]{"etypeid"}, new System.Object[]{ etypeid }), onSuccess, null); }
        public Carpa.Collections.IHashObject GetDepartment(System.String etypeid) { return base.Invoke<Carpa.Collections.IHashObject>("GetDepartment", new Carpa.Collections.HashObject(new System.String[]{"etypeid"}, new System.Object[]{ etypeid })); }
        /// <summary>
        /// The key "vipcardid" is all lower case, unlike the mixed-case spellings used for the same
        /// kind of value in other calls here.
        /// </summary>
        public void ReadVipCardInfo(System.String vipcardid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("ReadVipCardInfo", new Carpa.Collections.HashObject(new System.String[]{"vipcardid"}, new System.Object[]{ vipcardid }), onSuccess, null); }
        public Carpa.Collections.IHashObject ReadVipCardInfo(System.String vipcardid) { return base.Invoke<Carpa.Collections.IHashObject>("ReadVipCardInfo", new Carpa.Collections.HashObject(new System.String[]{"vipcardid"}, new System.Object[]{ vipcardid })); }
        /// <summary>
        /// This SaveData yields an IList through onSuccess, while the same-named call in
        /// ChargingStandardsEditServiceProxy yields an Int32. The result type is set by the type
        /// argument given to Invoke, not by the operation name.
        /// </summary>
        public void SaveData(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) { base.Invoke<System.Collections.IList>("SaveData", new Carpa.Collections.HashObject(new System.String[]{"obj"}, new System.Object[]{ obj }), onSuccess, null); }
        /// <summary>
        /// Uses the non-generic Invoke and handler, so onSuccess receives no typed result. The
        /// Boolean and the two Int32 values are boxed into the object array.
        /// </summary>
        public void BillAuditing(System.Boolean ifConfirm, System.Int32 billIndexType, System.Int32 billNumberId, Carpa.Net.WebServiceSucceedEventHandler onSuccess) { base.Invoke("BillAuditing", new Carpa.Collections.HashObject(new System.String[]{"ifConfirm","billIndexType","billNumberId"}, new System.Object[]{ ifConfirm,billIndexType,billNumberId }), onSuccess, null); }
        /// <summary>
        /// GetAtypeId1 passes obj whole under "obj" and yields an IHashObject in either form.
        /// </summary>
        public void GetAtypeId1(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("GetAtypeId1", new Carpa.Collections.HashObject(new System.String[]{"obj"}, new System.Object[]{ obj }), onSuccess, null); }
        public Carpa.Collections.IHashObject GetAtypeId1(Carpa.Collections.IHashObject obj) { return base.Invoke<Carpa.Collections.IHashObject>("GetAtypeId1", new Carpa.Collections.HashObject(new System.String[]{"obj"}, new System.Object[]{ obj })); }
        /// <summary>
        /// Shares the "billnumberid" key with GetMultAtype and GetBillState, but has only the
        /// callback form.
        /// </summary>
        public void LoadDrafAuditBill(System.String billnumberid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("LoadDrafAuditBill", new Carpa.Collections.HashObject(new System.String[]{"billnumberid"}, new System.Object[]{ billnumberid }), onSuccess, null); }
        /// <summary>
        /// CheckLimit passes obj whole and yields a Boolean in either form.
        /// </summary>
        public void CheckLimit(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess) { base.Invoke<System.Boolean>("CheckLimit", new Carpa.Collections.HashObject(new System.String[]{"obj"}, new System.Object[]{ obj }), onSuccess, null); }
        public System.Boolean CheckLimit(Carpa.Collections.IHashObject obj) { return base.Invoke<System.Boolean>("CheckLimit", new Carpa.Collections.HashObject(new System.String[]{"obj"}, new System.Object[]{ obj })); }
    }
}
