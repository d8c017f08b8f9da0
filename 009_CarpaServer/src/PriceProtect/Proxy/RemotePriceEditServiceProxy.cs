/*
 * Forwards calls to the RemotePriceEditService endpoint. For getUnitsName, GetUnitIdByfullname and
 * Search it offers two overloads: one hands the result to an onSuccess callback, and one returns
 * the value of Invoke directly. SaveData has only the callback form. Paired overloads build
 * identical HashObjects, so a key name changed in one must be changed in the other.
 */
using System;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.PriceProtect.Proxy {
	public class RemotePriceEditServiceProxy : Carpa.Net.PageServiceProxy {
		public RemotePriceEditServiceProxy() : base("CarpaServer/CarpaServer.PriceProtect.RemotePriceEditService.ajax") {
		}

		public void getUnitsName(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess) {
			base.Invoke<System.String>("getUnitsName", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess, null);
		}
		public System.String getUnitsName(string ptypeid) {
			// Without a callback, the two-argument Invoke is used and its String result is
			// returned straight to the caller.
			return base.Invoke<System.String>("getUnitsName", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
		}

		public void GetUnitIdByfullname(string fullname, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("GetUnitIdByfullname", new HashObject(new string[] { "fullname" }, new object[] { fullname }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject GetUnitIdByfullname(string fullname) {
			// Returning twin of the callback overload above; both send fullname under the same key
			// and expect an IHashObject.
			return base.Invoke<Carpa.Collections.IHashObject>("GetUnitIdByfullname", new HashObject(new string[] { "fullname" }, new object[] { fullname }));
		}

		public void SaveData(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			base.Invoke<System.Int32>("SaveData", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
		}
		public void Search(string usercodeOrfullname, string flag, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// The two keys, usercodeOrfullname and flag, are listed in the same order as their
			// values, and the reply is an IHashObject.
			base.Invoke<Carpa.Collections.IHashObject>("Search", new HashObject(new string[] { "usercodeOrfullname", "flag" }, new object[] { usercodeOrfullname, flag }), onSuccess, null);
		}
		public Carpa.Collections.IHashObject Search(string usercodeOrfullname, string flag) {
			return base.Invoke<Carpa.Collections.IHashObject>("Search", new HashObject(new string[] { "usercodeOrfullname", "flag" }, new object[] { usercodeOrfullname, flag }));
		}
	}
}
