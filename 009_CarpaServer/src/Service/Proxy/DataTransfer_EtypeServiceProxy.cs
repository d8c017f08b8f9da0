/*
 * Proxy for DataTransfer_EtypeService with four operations. Getsonid, removeBaseType and
 * FindIfHaveData each come in a callback form and a direct-return form that build identical
 * requests. Save is callback-only and typed for an Int32. Every method builds a fresh HashObject
 * from a key array and a value array listed in the same order, so adding a parameter means
 * extending both arrays at the same position.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Service;
using System.Collections;

namespace CarpaServer.Service.Proxy
{
    public class DataTransfer_EtypeServiceProxy : Carpa.Net.PageServiceProxy
    {
        public DataTransfer_EtypeServiceProxy() : base("CarpaServer/CarpaServer.Service.DataTransfer_EtypeService.ajax") { }    

		
		public void Getsonid(string id, string typeName, WebServiceSucceedEventHandler<string> onSuccess) {
			
			Invoke<string>("Getsonid", new HashObject(new string[]{"id", "typeName"}, new object[]{id, typeName}), onSuccess, null);			
		}

        public string Getsonid(string id, string typeName) {
			
			return Invoke<string>("Getsonid", new HashObject(new string[]{"id", "typeName"}, new object[]{id, typeName}));
        }

		
		public void removeBaseType(string valueList, string tablename, WebServiceSucceedEventHandler<IList> onSuccess) {
			
			Invoke<IList>("removeBaseType", new HashObject(new string[]{"valueList", "tablename"}, new object[]{valueList, tablename}), onSuccess, null);			
		}

        public IList removeBaseType(string valueList, string tablename) {
			
			return Invoke<IList>("removeBaseType", new HashObject(new string[]{"valueList", "tablename"}, new object[]{valueList, tablename}));
        }

		
		/// <summary>
		/// arrayValue and arrayName go out as two separate string arrays under their own keys; they
		/// are not merged into pairs on this side.
		/// </summary>
		public void FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			
			Invoke<IHashObject>("FindIfHaveData", new HashObject(new string[]{"dbname", "arrayValue", "arrayName"}, new object[]{dbname, arrayValue, arrayName}), onSuccess, null);			
		}

        public IHashObject FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName) {
			
			return Invoke<IHashObject>("FindIfHaveData", new HashObject(new string[]{"dbname", "arrayValue", "arrayName"}, new object[]{dbname, arrayValue, arrayName}));
        }

		
		/// <summary>
		/// Save has no direct-return overload, so its Int32 reaches callers only through onSuccess.
		/// </summary>
		public void Save(IHashObject data, WebServiceSucceedEventHandler<Int32> onSuccess) {
			
			Invoke<Int32>("Save", new HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);			
		}

    }
}
