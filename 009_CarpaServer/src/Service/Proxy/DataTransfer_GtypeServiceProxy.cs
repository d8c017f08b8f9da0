/*
 * Proxy for DataTransfer_GtypeService whose methods match DataTransfer_EtypeServiceProxy name for
 * name and key for key. The only difference is the service path passed to the base constructor.
 * Getsonid, removeBaseType and FindIfHaveData each pair a callback form with a direct-return form
 * sending the same request, while Save is callback-only.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Service;
using System.Collections;

namespace CarpaServer.Service.Proxy
{
    public class DataTransfer_GtypeServiceProxy : Carpa.Net.PageServiceProxy
    {
        public DataTransfer_GtypeServiceProxy() : base("CarpaServer/CarpaServer.Service.DataTransfer_GtypeService.ajax") { }    

		
		public void Getsonid(string id, string typeName, WebServiceSucceedEventHandler<string> onSuccess) {
			
			Invoke<string>("Getsonid", new HashObject(new string[]{"id", "typeName"}, new object[]{id, typeName}), onSuccess, null);			
		}

        public string Getsonid(string id, string typeName) {
			
			return Invoke<string>("Getsonid", new HashObject(new string[]{"id", "typeName"}, new object[]{id, typeName}));
        }

		
		/// <summary>
		/// valueList is sent as a single string rather than a list, and the reply is read as an
		/// IList.
		/// </summary>
		public void removeBaseType(string valueList, string tablename, WebServiceSucceedEventHandler<IList> onSuccess) {
			
			Invoke<IList>("removeBaseType", new HashObject(new string[]{"valueList", "tablename"}, new object[]{valueList, tablename}), onSuccess, null);			
		}

        public IList removeBaseType(string valueList, string tablename) {
			
			return Invoke<IList>("removeBaseType", new HashObject(new string[]{"valueList", "tablename"}, new object[]{valueList, tablename}));
        }

		
		/// <summary>
		/// Three keys go out in the order dbname, arrayValue, arrayName. The string arrays are
		/// placed in the HashObject as they are, and the result is read as an IHashObject.
		/// </summary>
		public void FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			
			Invoke<IHashObject>("FindIfHaveData", new HashObject(new string[]{"dbname", "arrayValue", "arrayName"}, new object[]{dbname, arrayValue, arrayName}), onSuccess, null);			
		}

        public IHashObject FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName) {
			
			return Invoke<IHashObject>("FindIfHaveData", new HashObject(new string[]{"dbname", "arrayValue", "arrayName"}, new object[]{dbname, arrayValue, arrayName}));
        }

		
		/// <summary>
		/// Save is callback-only, as in the Etype proxy; no overload returns its Int32 directly.
		/// </summary>
		public void Save(IHashObject data, WebServiceSucceedEventHandler<Int32> onSuccess) {
			
			Invoke<Int32>("Save", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);			
		}

    }
}
