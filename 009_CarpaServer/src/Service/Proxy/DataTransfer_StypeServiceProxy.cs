/*
 * Client proxy for the DataTransfer_Stype service. Most calls come in a callback form and a
 * direct-return form built from identical arguments, but Save has only the callback form. Each
 * call names its arguments in a key array that pairs by position with the values after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy {
	public class DataTransfer_StypeServiceProxy : PageServiceProxy {

		public DataTransfer_StypeServiceProxy() : base("CarpaServer/CarpaServer.Service.DataTransfer_StypeService.ajax") {
		}

		public void Getsonid(String id, String typeName, WebServiceSucceedEventHandler<String> onSuccess) {
			this.Invoke<String>("Getsonid", new HashObject(new string[] { "id", "typeName" }, id, typeName), onSuccess, null);
		}

		public String Getsonid(String id, String typeName) {
			return this.Invoke<String>("Getsonid", new HashObject(new string[] { "id", "typeName" }, id, typeName));
		}

		/// <summary>
		/// valueList is sent as a single string, not a collection, and the reply is read as a list.
		/// </summary>
		public void removeBaseType(String valueList, String tablename, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList>("removeBaseType", new HashObject(new string[] { "valueList", "tablename" }, valueList, tablename), onSuccess, null);
		}

		public IList removeBaseType(String valueList, String tablename) {
			return this.Invoke<IList>("removeBaseType", new HashObject(new string[] { "valueList", "tablename" }, valueList, tablename));
		}

		/// <summary>
		/// arrayValue and arrayName go as two separate string arrays under their own keys. Nothing
		/// here checks that their lengths agree.
		/// </summary>
		public void FindIfHaveData(String dbname, String[] arrayValue, String[] arrayName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("FindIfHaveData", new HashObject(new string[] { "dbname", "arrayValue", "arrayName" }, dbname, arrayValue, arrayName), onSuccess, null);
		}

		public IHashObject FindIfHaveData(String dbname, String[] arrayValue, String[] arrayName) {
			return this.Invoke<IHashObject>("FindIfHaveData", new HashObject(new string[] { "dbname", "arrayValue", "arrayName" }, dbname, arrayValue, arrayName));
		}

		/// <summary>
		/// Save reads the server's reply as an int.
		/// </summary>
		public void Save(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("Save", new HashObject(new string[] { "data" }, data), onSuccess, null);
		}

	}

}
