/*
 * A client-side proxy for a bill page service at a fixed path. Each method forwards to the base
 * Invoke, naming the remote method by string and packing its arguments into a HashObject keyed by
 * the parameter names. Some operations have two forms: one hands the result to an onSuccess
 * callback and returns nothing, and the other returns the result directly. Refresh, GetOldBill,
 * IfReGetBillCode, GetNewBillCode, IsRefreshBaseInfo and SaveData exist only in the callback form.
 */
using System.Collections.Generic;
using System.Collections;
using System.Data.OleDb;
using Carpa;
using Carpa.Collections;
using Carpa.Data;
using Carpa.Data.Binding;
using Carpa.Data.Schema;
using Carpa.IO;
using Carpa.Net;
namespace CarpaServer.QP.Vch.Proxy {
	public class BackingOutBillServiceProxy : PageServiceProxy {
		public BackingOutBillServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.BackingOutBillService.ajax") { }
		/// <summary>
		/// Callback form: the IHashObject result goes to onSuccess, and null is passed as Invoke's
		/// last argument, as in every callback method here.
		/// </summary>
		public void GetAutoPrintInfo(string typeId, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetAutoPrintInfo", new HashObject(new string[]{"typeId"}, new object[]{typeId}), onSuccess, null);
		}
		/// <summary>
		/// Direct form: the remote method and argument packing are the same as above, but the
		/// result comes back as the return value.
		/// </summary>
		public IHashObject GetAutoPrintInfo(string typeId) {
			return Invoke<IHashObject>("GetAutoPrintInfo", new HashObject(new string[]{"typeId"}, new object[]{typeId}));
		}
		public void Refresh(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("Refresh", new HashObject(new string[]{"bill"}, new object[]{bill}), onSuccess, null);
		}
		/// <summary>
		/// Both strings are sent together under the keys "filterStr" and "ntype", and the result is
		/// an untyped IList.
		/// </summary>
		public void SearchExpOrCom(string filterStr, string ntype, WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess) {
			Invoke<global::System.Collections.IList>("SearchExpOrCom", new HashObject(new string[]{"filterStr","ntype"}, new object[]{filterStr,ntype}), onSuccess, null);
		}
		public global::System.Collections.IList SearchExpOrCom(string filterStr, string ntype) {
			return Invoke<global::System.Collections.IList>("SearchExpOrCom", new HashObject(new string[]{"filterStr","ntype"}, new object[]{filterStr,ntype}));
		}
		public void GetOldBill(string billnumberid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetOldBill", new HashObject(new string[]{"billnumberid"}, new object[]{billnumberid}), onSuccess, null);
		}
		public void GetDepartmentAndStype(string etypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetDepartmentAndStype", new HashObject(new string[]{"etypeid"}, new object[]{etypeid}), onSuccess, null);
		}
		public IHashObject GetDepartmentAndStype(string etypeid) {
			return Invoke<IHashObject>("GetDepartmentAndStype", new HashObject(new string[]{"etypeid"}, new object[]{etypeid}));
		}
		public void Search(string usercodeOrfullname, string dbtype, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("Search", new HashObject(new string[]{"usercodeOrfullname","dbtype"}, new object[]{usercodeOrfullname,dbtype}), onSuccess, null);
		}
		public IHashObject Search(string usercodeOrfullname, string dbtype) {
			return Invoke<IHashObject>("Search", new HashObject(new string[]{"usercodeOrfullname","dbtype"}, new object[]{usercodeOrfullname,dbtype}));
		}
		/// <summary>
		/// The int billtype is boxed into the object array beside contrlName, and the remote result
		/// is read as a bool.
		/// </summary>
		public void IfReGetBillCode(int billtype, string contrlName, WebServiceSucceedEventHandler<bool> onSuccess) {
			Invoke<bool>("IfReGetBillCode", new HashObject(new string[]{"billtype","contrlName"}, new object[]{billtype,contrlName}), onSuccess, null);
		}
		public void GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			Invoke<IHashObject>("GetNewBillCode", new HashObject(new string[]{"bill"}, new object[]{bill}), onSuccess, null);
		}
		/// <summary>
		/// This call takes no arguments, so an empty HashObject is sent, and the result is read as
		/// an int.
		/// </summary>
		public void IsRefreshBaseInfo(WebServiceSucceedEventHandler<int> onSuccess) {
			Invoke<int>("IsRefreshBaseInfo", new HashObject(), onSuccess, null);
		}
		/// <summary>
		/// The whole obj hash is nested under the single key "obj" rather than spread into separate
		/// keys, and the result is an IList.
		/// </summary>
		public void SaveData(IHashObject obj, WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess) {
			Invoke<global::System.Collections.IList>("SaveData", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}
	}
}
