/*
 * Builds on MoneyBillServiceProxy and adds calls that each pack their arguments into a HashObject
 * and send them by name through base.Invoke. Most calls come in pairs: a void form that hands the
 * result to onSuccess and a form that returns it. GetczyeMoney has only the callback form. Results
 * are Int32, IList, IHashObject, Decimal or Boolean, depending on the call.
 */
namespace CarpaServer.Vch.Proxy {
	public class PreSettleBillServiceProxy : MoneyBillServiceProxy {
        /// <summary>
        /// Unlike the other proxies shown, this constructor passes its path to
        /// MoneyBillServiceProxy rather than directly to PageServiceProxy, so how the path is used
        /// depends on that class's constructor.
        /// </summary>
        public PreSettleBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.PreSettleBillService.ajax") { }
        public void GetLanvatoForceFlag(System.String btypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) { base.Invoke<System.Int32>("GetLanvatoForceFlag", new Carpa.Collections.HashObject(new System.String[]{"btypeid"}, new System.Object[]{ btypeid }), onSuccess, null); }
        public System.Int32 GetLanvatoForceFlag(System.String btypeid) { return base.Invoke<System.Int32>("GetLanvatoForceFlag", new Carpa.Collections.HashObject(new System.String[]{"btypeid"}, new System.Object[]{ btypeid })); }
        /// <summary>
        /// Sends a whole IList as the single value under "del"; the IList result comes back only
        /// through onSuccess.
        /// </summary>
        public void GetczyeMoney(System.Collections.IList del, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) { base.Invoke<System.Collections.IList>("GetczyeMoney", new Carpa.Collections.HashObject(new System.String[]{"del"}, new System.Object[]{ del }), onSuccess, null); }
        public void GetBtypeArApTotal(System.String btypeid, System.String stypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("GetBtypeArApTotal", new Carpa.Collections.HashObject(new System.String[]{"btypeid","stypeid"}, new System.Object[]{ btypeid,stypeid }), onSuccess, null); }
        public Carpa.Collections.IHashObject GetBtypeArApTotal(System.String btypeid, System.String stypeid) { return base.Invoke<Carpa.Collections.IHashObject>("GetBtypeArApTotal", new Carpa.Collections.HashObject(new System.String[]{"btypeid","stypeid"}, new System.Object[]{ btypeid,stypeid })); }
        /// <summary>
        /// These forms send the same btypeid and stypeid keys as GetBtypeArApTotal plus a third
        /// key, "cid", under a different operation name.
        /// </summary>
        public void GetBtypeArApTotalByCID(System.String btypeid, System.String stypeid, System.String cid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("GetBtypeArApTotalByCID", new Carpa.Collections.HashObject(new System.String[]{"btypeid","stypeid","cid"}, new System.Object[]{ btypeid,stypeid,cid }), onSuccess, null); }
        public Carpa.Collections.IHashObject GetBtypeArApTotalByCID(System.String btypeid, System.String stypeid, System.String cid) { return base.Invoke<Carpa.Collections.IHashObject>("GetBtypeArApTotalByCID", new Carpa.Collections.HashObject(new System.String[]{"btypeid","stypeid","cid"}, new System.Object[]{ btypeid,stypeid,cid })); }
        /// <summary>
        /// This is the only call here with a Decimal result; all of its input travels inside the
        /// single hash object stored under "param".
        /// </summary>
        public void GetBtypeArApByCID(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Decimal> onSuccess) { base.Invoke<System.Decimal>("GetBtypeArApByCID", new Carpa.Collections.HashObject(new System.String[]{"param"}, new System.Object[]{ param }), onSuccess, null); }
        public System.Decimal GetBtypeArApByCID(Carpa.Collections.IHashObject param) { return base.Invoke<System.Decimal>("GetBtypeArApByCID", new Carpa.Collections.HashObject(new System.String[]{"param"}, new System.Object[]{ param })); }
        public void GetArApFromBType(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) { base.Invoke<Carpa.Collections.IHashObject>("GetArApFromBType", new Carpa.Collections.HashObject(new System.String[]{"param"}, new System.Object[]{ param }), onSuccess, null); }
        public Carpa.Collections.IHashObject GetArApFromBType(Carpa.Collections.IHashObject param) { return base.Invoke<Carpa.Collections.IHashObject>("GetArApFromBType", new Carpa.Collections.HashObject(new System.String[]{"param"}, new System.Object[]{ param })); }
        /// <summary>
        /// Takes no input, so it sends an empty HashObject. Calling with no arguments picks the
        /// returning form, and passing a handler picks the callback form.
        /// </summary>
        public void IfValidateAccount(Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess) { base.Invoke<System.Boolean>("IfValidateAccount", new Carpa.Collections.HashObject(), onSuccess, null); }
        public System.Boolean IfValidateAccount() { return base.Invoke<System.Boolean>("IfValidateAccount", new Carpa.Collections.HashObject()); }
    }
}
