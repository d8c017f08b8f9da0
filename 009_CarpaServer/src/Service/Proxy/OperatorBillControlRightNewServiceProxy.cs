/*
 * Proxy for the OperatorBillControlRightNew page service. Each method builds a HashObject, keyed
 * by the literal strings shown when there are arguments, and passes it with the method name string
 * to the inherited Invoke. Every operation comes in pairs, one taking an onSuccess handler and one
 * without. Save, Saveallbillhead, Saveallbilldetail and Saveallreport use the non-generic Invoke
 * and give the caller no value back. saveSimple and GetOperatorUserCode1 return typed results.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy {
	public class OperatorBillControlRightNewServiceProxy : Carpa.Net.PageServiceProxy {
		public OperatorBillControlRightNewServiceProxy() : base("CarpaServer/CarpaServer.Service.OperatorBillControlRightNewService.ajax") { }
		public void Save(Carpa.Collections.IHashObject data,Carpa.Collections.IHashObject headData,Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			// Two separate hash objects go out side by side under "data" and "headData"; neither
			// is merged into the other.
			Carpa.Collections.IHashObject data1 = new Carpa.Collections.HashObject(new string[] { "data","headData" }, new object[] { data,headData });
			Invoke("Save", data1, onSuccess, null);
		}
		public void Save(Carpa.Collections.IHashObject data,Carpa.Collections.IHashObject headData) {
			Carpa.Collections.IHashObject data1 = new Carpa.Collections.HashObject(new string[] { "data","headData" }, new object[] { data,headData });
			Invoke("Save", data1);
		}
		public void Saveallbillhead(Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			// There are no arguments, but an empty HashObject is still built and passed, so Invoke
			// gets a parameter object rather than null.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();
			Invoke("Saveallbillhead", data, onSuccess, null);
		}
		public void Saveallbillhead() {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();
			Invoke("Saveallbillhead", data);
		}
		public void Saveallbilldetail(System.String etypeid,Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			// The key is spelled "etypeid" here and in the report methods, but "etypeID" in
			// GetOperatorUserCode1; each string is sent exactly as written, so edits should keep
			// each spelling unchanged.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "etypeid" }, new object[] { etypeid });
			Invoke("Saveallbilldetail", data, onSuccess, null);
		}
		public void Saveallbilldetail(System.String etypeid) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "etypeid" }, new object[] { etypeid });
			Invoke("Saveallbilldetail", data);
		}
		public void Saveallreport(System.String etypeid,Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "etypeid" }, new object[] { etypeid });
			Invoke("Saveallreport", data, onSuccess, null);
		}
		public void Saveallreport(System.String etypeid) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "etypeid" }, new object[] { etypeid });
			Invoke("Saveallreport", data);
		}
		public void saveSimple(System.String etypeid,System.Int32 flag,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// flag is boxed into the value array as an Int32 with no range check on this side, so
			// for example 0 or 1 go out unchanged under "flag".
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "etypeid","flag" }, new object[] { etypeid,flag });
			Invoke<System.Int32>("saveSimple", data, onSuccess, null);
		}
		public System.Int32 saveSimple(System.String etypeid,System.Int32 flag) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "etypeid","flag" }, new object[] { etypeid,flag });
			return Invoke<System.Int32>("saveSimple", data);
		}
		public void GetOperatorUserCode1(System.String etypeID,Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "etypeID" }, new object[] { etypeID });
			Invoke<System.String>("GetOperatorUserCode1", data, onSuccess, null);
		}
		public System.String GetOperatorUserCode1(System.String etypeID) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "etypeID" }, new object[] { etypeID });
			return Invoke<System.String>("GetOperatorUserCode1", data);
		}
	}
}
