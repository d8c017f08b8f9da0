/*
 * Client-side proxy that forwards calls to the DataTransfer_Ptype page service at the path given
 * to the base constructor. Each method packs its arguments into a HashObject built from two
 * parallel arrays, one of keys and one of values. It then hands the method name string and that
 * object to the inherited Invoke. Overloads that take an onSuccess handler return nothing and pass
 * the handler plus null to Invoke. Overloads without a handler return Invoke's typed result
 * directly.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy {
	public class DataTransfer_PtypeServiceProxy : Carpa.Net.PageServiceProxy {
		public DataTransfer_PtypeServiceProxy() : base("CarpaServer/CarpaServer.Service.DataTransfer_PtypeService.ajax") { }
		public void Getsonid(System.String id,System.String typeName,Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess) {
			// Keys and values pair by position, so "id" goes with id and "typeName" with typeName;
			// reordering one array without the other would send each value under the wrong key.
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "id","typeName" }, new object[] { id,typeName });
			Invoke<System.String>("Getsonid", data, onSuccess, null);
		}
		public System.String Getsonid(System.String id,System.String typeName) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "id","typeName" }, new object[] { id,typeName });
			return Invoke<System.String>("Getsonid", data);
		}
		public void removeBaseType(System.String valueList,System.String tablename,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "valueList","tablename" }, new object[] { valueList,tablename });
			Invoke<System.Collections.IList>("removeBaseType", data, onSuccess, null);
		}
		public System.Collections.IList removeBaseType(System.String valueList,System.String tablename) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "valueList","tablename" }, new object[] { valueList,tablename });
			return Invoke<System.Collections.IList>("removeBaseType", data);
		}
		public void FindIfHaveData(System.String dbname,System.String[] arrayValue,System.String[] arrayName,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "dbname","arrayValue","arrayName" }, new object[] { dbname,arrayValue,arrayName });
			Invoke<Carpa.Collections.IHashObject>("FindIfHaveData", data, onSuccess, null);
		}
		public Carpa.Collections.IHashObject FindIfHaveData(System.String dbname,System.String[] arrayValue,System.String[] arrayName) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject(new string[] { "dbname","arrayValue","arrayName" }, new object[] { dbname,arrayValue,arrayName });
			return Invoke<Carpa.Collections.IHashObject>("FindIfHaveData", data);
		}
		public void Save(Carpa.Collections.IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// The parameter already uses the name data, so the outgoing object is data1; the
			// caller's hash object travels nested as the single "data" entry rather than being
			// merged in.
			Carpa.Collections.IHashObject data1 = new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data });
			Invoke<System.Int32>("Save", data1, onSuccess, null);
		}
	}
}
