/*
 * Proxy for the SetUserMacAndIP page service. SaveData sends a list nested under a single "data"
 * key and reports an Int32. GetAllDetails sends an empty parameter object and yields a list,
 * either through onSuccess or as a direct return.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy {
	public class SetUserMacAndIPServiceProxy : Carpa.Net.PageServiceProxy {
		public SetUserMacAndIPServiceProxy() : base("CarpaServer/CarpaServer.Service.SetUserMacAndIPService.ajax") { }
		public void SaveData(System.Collections.IList data,Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			Carpa.Collections.IHashObject data1 = new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data });
			Invoke<System.Int32>("SaveData", data1, onSuccess, null);
		}
		public void GetAllDetails(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();
			Invoke<System.Collections.IList>("GetAllDetails", data, onSuccess, null);
		}
		public System.Collections.IList GetAllDetails() {
			Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();
			return Invoke<System.Collections.IList>("GetAllDetails", data);
		}
	}
}
